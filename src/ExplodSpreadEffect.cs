/*
 * An AnimationPlayer whose hit and death handlers do nothing but return 0, and which can knock
 * loose a set of extra rigidbodies.
 */
using UnityEngine;

public class ExplodSpreadEffect : AnimationPlayer
{
    public Collider[] ExtraCollider;

    public Rigidbody[] ExtraBody;

    public Animation[] Anims;

    public float defaultExplosionForce = 500;


    protected override float hit(ShootResult sr, ShootData data, int life = 0)
    {
        return 0;
    }
    protected override float death(ShootResult sr, ShootData data)
    {
        return 0;
    }


    private void FallDownEffect()
    {
        int j = 0;
        // Acts only after this object's own collider is disabled. Kinematic bodies are switched to
        // gravity first, then every body is pushed away from this position within radius 10.
        if (!GetComponent<Collider>().enabled)
        {
            for (; j < ExtraBody.Length; j++)
            {
                if (ExtraBody[j].isKinematic)
                {
                    ExtraBody[j].isKinematic = false;
                    ExtraBody[j].useGravity = true;
                }
                ExtraBody[j].AddExplosionForce(defaultExplosionForce, transform.position, 10);
            }
        }
    }
}
