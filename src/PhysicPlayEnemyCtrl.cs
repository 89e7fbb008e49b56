using UnityEngine;

/// <summary>
/// Ragdoll-style enemy that dies when it collides hard; hit and death override the shot hooks of
/// AnimationPlayer.
/// </summary>
public class PhysicPlayEnemyCtrl : AnimationPlayer {
    private Animator anim;
    public float explosionForce = 500;
    public float displayTime = 3;

    private bool mCollision;

    public Transform model;
    private Collider[] mColliders;

    public Rigidbody mainRigi;
    public Collider mainCol;
    private void Awake()
    {
    }
	private void OnDestroy()
	{
	}
	// A shot pushes the body away from where it struck; the shot that takes the last life kills.
	protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        if (mainRigi != null && sr != null)
        {
            mainRigi.isKinematic = false;
            mainRigi.AddForce((transform.position - sr.targetPos).normalized * explosionForce);
        }
        return life <= 0 ? death(sr, data) : 0;
    }

    // The body goes limp (no animator, free under gravity) and is gone after displayTime.
    protected override float death(ShootResult sr, ShootData data)
    {
        if (anim == null)
            anim = GetComponentInChildren<Animator>();
        if (anim != null)
            anim.enabled = false;
        if (mainRigi != null)
        {
            mainRigi.isKinematic = false;
            mainRigi.useGravity = true;
        }
        Destroy(gameObject, displayTime);
        return displayTime;
    }

	// Knocked down hard, the enemy dies as the last shot would kill it.
	public void OnCrashDeath()
	{
		TargetObject to = GetComponent<TargetObject>();
		if (mCollision || to != null && to.destroyed)
			return;
		mCollision = true;
		if (to != null)
			to.End();
		death(null, null);
	}
}
