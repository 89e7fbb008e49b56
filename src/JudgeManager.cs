using UnityEngine;

// Judges what a target is: its type flags, kept by object name in TargetTypeManager.targetType.
public class JudgeManager
{
    public static readonly JudgeManager Instance = new JudgeManager();
    public readonly TargetJudge target = new TargetJudge();

    public class TargetJudge
    {
        // Whether the object has every type of the mask.
        public bool existsAllTargetType(int mask, GameObject go)
        {
            int types;
            return go != null && TargetTypeManager.targetType != null
                && TargetTypeManager.targetType.TryGetValue(go.name, out types) && (types & mask) == mask;
        }
    }
}
