using UnityEngine;

// The shooting flag of a live target: how shots find it (collider, trigger), its group, when it
// shows and disappears, the target it stands for and the pool it goes back to.
public class TargetFlag : MonoBehaviour
{
    public TargetObject curTarget;
    public TargetObject animation_target;
    public GameObject rootSelf;
    public Collider glowCheckCollider;
    public string groupName = "";
    public int group_id;
    public int gameItemID;
    public int trigger_type;
    public bool triggerable = true;
    public bool detectable = true;
    public float initShowTime;
    public float disappearTime;
    public EnemyPool enemyPool;
    public bool completed;

    // The target is done with (dead or cleared): it no longer triggers.
    public void Complete()
    {
        completed = true;
        triggerable = false;
    }
}

// A flag whose target is shot while the camera is still (random targets skip the camera loop).
public class EventShootTargetBehavior : TargetFlag
{
    public bool ignoreCameraLoop;
}

// Flags of spent enemies, kept to be given out again.
public class EnemyPool
{
    public readonly System.Collections.Generic.Stack<TargetFlag> free = new System.Collections.Generic.Stack<TargetFlag>();

    public void recycleProcess(TargetFlag flag)
    {
        flag.gameObject.SetActive(false);
        free.Push(flag);
    }
}

// Other flags of a target: whether a pickable barrier stands in front of it.
public class TargetFlagHelper
{
    public bool HasPickableBarrier;
}
