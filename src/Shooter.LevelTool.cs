using System.Collections.Generic;
using UnityEngine;

// The level's targets as the level-design tool (CameraMoveController) reads them from the scene.
public partial class Shooter
{
    // By object name.
    public Dictionary<string, Transform> MShootTargets
    {
        get
        {
            Dictionary<string, Transform> targets = new Dictionary<string, Transform>();
            foreach (TargetData td in FindObjectsOfType<TargetData>())
                targets[td.name] = td.transform;
            return targets;
        }
    }

    // By target id: the values the player now shoots at.
    public Dictionary<int, TargetData> targetDatas
    {
        get
        {
            Dictionary<int, TargetData> targets = new Dictionary<int, TargetData>();
            foreach (TargetData td in FindObjectsOfType<TargetData>())
                targets[td.id] = td;
            return targets;
        }
    }

    // By target id: the targets a physics plan is applied to, as the level set them up.
    public Dictionary<int, TargetData> initTargetsData => targetDatas;
}
