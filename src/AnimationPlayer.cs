using UnityEngine;

// Base of every target reaction (enemies, bombs, breakables, physics blocks): it takes each shot
// with the target's remaining life, plays the hit reaction or the death, and answers the pause,
// stop and cheer calls of the round. Subclasses override the parts they play.
public class AnimationPlayer : MonoBehaviour
{
    // The collider the last shot struck, and this target's own collider.
    [HideInInspector] public Collider mShootCollider;
    [HideInInspector] public Collider mCollider;
    public readonly StateMachine mStateMachine = new StateMachine();
    // The part of a human target that is lit while it is hit (shown by the shield effect).
    public GameObject hitHuman;
    public SpriteRenderer[] spriteRenderers;
    // The control that moves this target (its animator, its background and its bullets).
    public Control Control;
    private bool mPaused;

    protected void Awake()
    {
        mCollider = GetComponent<Collider>();
    }

    // Takes one shot: life is what the target has left after it. Returns how long the reaction
    // lasts, in seconds.
    public float Shot(ShootResult sr, ShootData data, int life)
    {
        if (sr != null && sr._collider != null)
            mShootCollider = sr._collider;
        return hit(sr, data, life);
    }

    protected virtual float idle()
    {
        return 0f;
    }

    protected virtual float reaction()
    {
        return 0f;
    }

    // The life left decides: none left is the death, otherwise the reaction.
    protected virtual float hit(ShootResult sr, ShootData data, int life)
    {
        return mStateMachine.ChangeState(this, life <= 0 ? death(sr, data) : reaction());
    }

    protected virtual float death(ShootResult sr, ShootData data)
    {
        if (mCollider != null)
            mCollider.enabled = false;
        return 0f;
    }

    public virtual bool StopAnimation()
    {
        mStateMachine.ChangeState(this, 0f);
        return true;
    }

    public virtual bool PauseAnimation()
    {
        return PauseAnimation(0f);
    }

    // factor is the speed kept while paused: 0 stops the target's animator.
    public virtual bool PauseAnimation(float factor)
    {
        mPaused = factor < 1f;
        Animator animator = GetComponent<Animator>();
        if (animator != null)
            animator.speed = factor;
        return true;
    }

    public virtual bool IsAnimPause()
    {
        return mPaused;
    }

    // The target attacks: its animator's "Attack" flag is raised.
    public void Attack()
    {
        Animator animator = GetComponent<Animator>();
        if (animator != null)
            animator.SetBool("Attack", true);
    }

    // Warns every player of the target (its hit marker shows).
    public virtual void AlertToAllPlayer()
    {
        if (hitHuman != null)
            hitHuman.SetActive(true);
    }

    // The target crashed into a wall hard enough to die of it.
    public virtual void CrashBitByWall()
    {
        death(null, new ShootData());
    }

    public virtual float MissAction()
    {
        return 0f;
    }

    public virtual float CongratulateAction()
    {
        return 0f;
    }

    public virtual float CongratulateHighAction()
    {
        return 0f;
    }

    public virtual float CongratulateClapAction()
    {
        return 0f;
    }

    // When the reaction or death the player is in ends; until then the target is busy.
    public class StateMachine
    {
        public AnimationPlayer player;
        public float endTime;

        public bool IsBusy
        {
            get { return Time.time < endTime; }
        }

        public float ChangeState(AnimationPlayer animPlayer, float duration)
        {
            player = animPlayer;
            endTime = Time.time + duration;
            return duration;
        }
    }
}
