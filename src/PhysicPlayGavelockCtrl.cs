using UnityEngine;

/// <summary>
/// Hinged target that swings on hinge when shot.
/// </summary>
public class PhysicPlayGavelockCtrl : AnimationPlayer {
    public float displayTime = 3;
    public GameObject hitEffect;
    public AudioSource turnAroundSound;
    public AudioSource shootSound;

    private DelayDisable mHitEffect;

    public Rigidbody modelRigi;
    public HingeJoint hinge;
    private bool isRotate;
    /// <summary>
    /// Field initializers only seed new components; values saved in prefabs and scenes replace
    /// them.
    /// </summary>
    public float turnForce = 200;
    public float hitForce = 100;

	private void Start()
	{
    }

    private void Update()
    {
    }
	private void DeathEffect()
	{
	}

    // A shot swings the model round its hinge (pushed forward by hitForce where it was struck);
    // the shot sound and the hit effect play.
    protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        if (modelRigi != null)
        {
            modelRigi.isKinematic = false;
            modelRigi.AddForceAtPosition(transform.forward * hitForce, sr != null ? sr.targetPos : modelRigi.position);
        }
        isRotate = true;
        if (shootSound != null)
            shootSound.Play();
        if (hitEffect != null && sr != null)
            Destroy(Instantiate(hitEffect, sr.targetPos, Quaternion.identity), displayTime);
        return displayTime;
    }

    protected override float death(ShootResult sr, ShootData data)
    {
        return 0;
    }
}
