using UnityEngine;

// The physical push of a hit: loose bodies around the point fly away from it, harder for an enemy
// hit than for an ally.
public static class PhysicMgr
{
    public const float RADIUS = 1f;
    public const float FORCE = 5f;

    public static void putPhysics(EnvMaterials mat, HitObjectType type, Vector3 pos)
    {
        float force = type == HitObjectType.ALLY ? FORCE * 0.5f : FORCE;
        foreach (Collider c in Physics.OverlapSphere(pos, RADIUS))
        {
            Rigidbody body = c.attachedRigidbody;
            if (body != null && !body.isKinematic)
            {
                body.AddForce((c.transform.position - pos).normalized * force, ForceMode.Impulse);
            }
        }
    }
}
