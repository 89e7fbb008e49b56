using System.Collections.Generic;
using UnityEngine;
using quarolio;

// What the shooting code asks the target manager: where arrows are kept, the aiming height above
// a target, the goal settings of a target and the removal of a target that a shot killed.
public partial class TargetManager
{
    public float yOffset;

    // Goal settings by goal id, as the level's targets register them.
    public Dictionary<int, GoalDataDefine> goalConfigs = new Dictionary<int, GoalDataDefine>();

    private Transform _arrowGroup;

    public Transform arrowGroup
    {
        get
        {
            if (_arrowGroup == null)
            {
                _arrowGroup = new GameObject("ArrowGroup").transform;
            }
            return _arrowGroup;
        }
    }

    // Null when the level has no settings for this goal.
    public GoalDataDefine GetGoalConfig(int goalID)
    {
        GoalDataDefine goal;
        goalConfigs.TryGetValue(goalID, out goal);
        return goal;
    }

    // A target that the shot killed leaves the field.
    public void destroySelf(ShootResult sr)
    {
        if (sr != null && sr.targetObject != null && sr.targetObject.isDeath)
        {
            sr.targetObject.gameObject.SetActive(false);
        }
    }
}
