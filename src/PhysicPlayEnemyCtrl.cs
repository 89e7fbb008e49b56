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
	protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        return 0;
    }

    protected override float death(ShootResult sr, ShootData data)
    {
        return 0;
    }

	public void OnCrashDeath()
	{
	}
}
