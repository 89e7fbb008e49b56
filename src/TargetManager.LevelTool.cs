using System.Collections.Generic;
using System.Linq;
using quarolio;
using UnityEngine;

// What the level-design tool (CameraMoveController) asks the target manager: the round on show and a group's targets.
public partial class TargetManager
{
    public GameLogicEngine GetGameLogicEngine()
    {
        // The first round (past the enemies' round 0) that still has targets.
        return new GameLogicEngine(() => roundTargets.Where(r => r.Key > DataDefine.ENEMY_ROUND && r.Value.Count > 0).Select(r => r.Key).DefaultIfEmpty(0).Min());
    }

    public List<TargetData> GetTargetList(int groupID)
    {
        return Object.FindObjectsOfType<TargetData>().Where(td => td.TargetGroupID == groupID).ToList();
    }
}
