using UnityEngine;
using VELVEREN.Entity;

// One target of a level (enemy, prop, obstacle): the node its table row loaded, its shooting flag,
// its round and life, and what happens when an arrow or bullet reaches it. The reaction itself is
// played by the AnimationPlayer on the same object.
public partial class TargetObject : MonoBehaviour
{
    public TargetNode NodeSelf;
    public TargetFlag flag;
    public TargetObject father;
    public TransEffect transEffect;
    public RandomGenerator random;
    public int Round;
    public int life;
    public int cardId;
    public EntityType TypeIndex;
    // Set once the target is dead; dead targets no longer count as remaining.
    public bool destroyed;
    // Set when the level closes the target for good.
    public bool closed;
    public bool pickableTarget = true;
    public bool canBeInterative = true;
    // Dies by its own AI (walks off, blows up) rather than by being picked.
    public bool death_by_ai;
    // The helper targets this one brings in, and the target it helps.
    public TargetObject[] dynamicTargets;
    public TargetObject[] coadjutress;
    public TargetObject Observer;
    public TargetFlagHelper OtherFlagHelper;
    public MonsterPath path = new MonsterPath();

    public bool isDeath
    {
        get { return destroyed; }
    }

    public MonsterAgent navMeshAgent
    {
        get { return GetComponent<MonsterAgent>(); }
    }

    public T Get<T>() where T : Component
    {
        return GetComponent<T>();
    }

    // Back to the flags a fresh target has.
    public void InitFlags()
    {
        destroyed = false;
        closed = false;
        pickableTarget = canBeInterative;
        life = NodeSelf != null && NodeSelf.define != null ? NodeSelf.define.Life : life;
    }

    // Shows the target now, or after delay seconds.
    public void DelayShow(float delay = 0f)
    {
        if (delay > 0f)
            Invoke("Show", delay);
        else
            Show();
    }

    private void Show()
    {
        gameObject.SetActive(true);
    }

    // Takes one arrow or bullet: the damage comes off the life and the AnimationPlayer plays the
    // hit or the death. Returns how long the reaction lasts.
    public float hitArrow(ShootResult sr, ShootData data = null)
    {
        if (destroyed)
            return 0f;
        life -= data != null && data.hitDamage > 0 ? data.hitDamage : 1;
        float duration = 0f;
        AnimationPlayer player = GetComponent<AnimationPlayer>();
        if (player != null)
            duration = player.Shot(sr, data ?? new ShootData(), life);
        if (life <= 0)
        {
            End();
            TargetManager.OnTargetKilled(this);
        }
        return duration;
    }

    // Triggered by the level (not by a shot): the target dies pushed along dir.
    public void OnTriggered(Vector3 dir)
    {
        Rigidbody body = GetComponent<Rigidbody>();
        if (body != null)
            body.AddForce(dir, ForceMode.Impulse);
        End();
    }

    // The target is dead: it stops counting and can no longer be picked.
    public void End()
    {
        destroyed = true;
        pickableTarget = false;
        if (flag != null)
            flag.Complete();
    }

    public bool isMonsterType(int type)
    {
        return NodeSelf != null && NodeSelf.type == type;
    }

    public bool HasNavMesh()
    {
        return navMeshAgent != null;
    }

    public bool IsVisible()
    {
        return gameObject.activeInHierarchy;
    }

    // The monster's skill strikes: its animator plays the attack.
    public void AttackBlink()
    {
        Animator animator = GetComponent<Animator>();
        if (animator != null)
            animator.Play("attack", 0);
    }

    // Plays the monster's sound number index, the AudioSource child named "sound<index>".
    public void OnMonsterSound(int index)
    {
        Transform sound = transform.Find("sound" + index);
        AudioSource source = sound != null ? sound.GetComponent<AudioSource>() : null;
        if (source != null)
            source.Play();
    }

    // Whether the monster walks by its animation along its path.
    public class MonsterPath
    {
        public bool isAnimMove;
    }
}
