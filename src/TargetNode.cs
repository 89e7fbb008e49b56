using System.Collections.Generic;
using UnityEngine;
using quarolio;

// The node one target row loads into: the row itself, the kind of target (normal or boss),
// whether shots can find it, its motion, its trigger and the prefab it wears.
public class TargetNode : MonoBehaviour
{
    public int ID;
    public int type;
    public int worldId;
    public bool detectable;
    public TargetDataDefine define;
    public TransEffect transEffect;
    public TargetTrigger trigger = new TargetTrigger();
    public TargetPrefabContainer PrefabContainer;
    public Transform spawn;
    public GameObject sceReject;
    // Group-id lists of the obstacles fenced around this node.
    public string[] barrier;
    private Target mInfo;

    public void Init(TargetDataDefine row)
    {
        define = row;
        ID = row.ID;
        worldId = worldnodebase.NextId();
        // Rows with a life are enemies that shots can find.
        detectable = row.Life > 0;
        type = (int)row.getPropValue("enemyType");
        string fence = row.getArg("barrier");
        if (fence != null)
            barrier = new[] { fence };
        mInfo = null;
    }

    public Target getTargetInfo()
    {
        if (mInfo == null)
            mInfo = new Target(define);
        return mInfo;
    }

    // The group this node upgrades into ("" when it has none).
    public string getUpgradeGroup()
    {
        return define != null ? define.getArg("upgradeGroup") ?? "" : "";
    }
}

// The runtime state of one target row: its row and the life it starts with.
public class Target
{
    public readonly TargetDataDefine define;
    public readonly int life;

    public Target(TargetDataDefine define)
    {
        this.define = define;
        life = define != null ? define.Life : 0;
    }
}

// The prefab a node wears; physics prefabs are left to the physics mini-games.
public class TargetPrefabContainer : MonoBehaviour
{
    public bool physics;

    public void DestroySelf()
    {
        Destroy(gameObject);
    }
}

// When a node reacts: its trigger kind (1 distance, 2 timing, 3 warning), its animation and its
// plain (neat) state, and the trigger values set on it.
public class TargetTrigger
{
    public int trigger_type;
    public TargetAnimationBehavior animationBehavior;
    public TransStateCtl transStateCtl = new TransStateCtl();
    public readonly Dictionary<string, int> props = new Dictionary<string, int>();

    public bool isTriggerable()
    {
        return trigger_type > 0 && !(props.TryGetValue("triggered", out int done) && done == 1);
    }

    public void setPropValue(string key, int value)
    {
        props[key] = value;
    }
}

// Plays a node's animation through the Animator on the node.
public class TargetAnimationBehavior
{
    private float mSpeed = 1f;

    private static Animator Of(TargetNode node)
    {
        return node != null ? node.GetComponent<Animator>() : null;
    }

    public void forceStop(TargetNode node)
    {
        Animator animator = Of(node);
        if (animator != null)
        {
            animator.Play("idle", 0);
            animator.speed = 0f;
        }
    }

    public void pause(TargetNode node)
    {
        Animator animator = Of(node);
        if (animator != null)
            animator.speed = 0f;
    }

    public void changeSpeed(TargetNode node, float ratio)
    {
        mSpeed = ratio;
        Animator animator = Of(node);
        if (animator != null)
            animator.speed = ratio;
    }

    // Stops a death that is playing and puts the node back on its feet.
    public void deathForceStop(TargetNode node)
    {
        Animator animator = Of(node);
        if (animator != null)
        {
            animator.SetBool("death", false);
            animator.speed = mSpeed;
        }
    }
}

// The state a node's transform effect is in; 0 is the plain (neat) state.
public class TransStateCtl
{
    public int state;
    public NeatStates curNeatStates = new NeatStates();

    public class NeatStates
    {
        public TransStateCtl mat;
    }
}
