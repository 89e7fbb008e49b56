using UnityEngine;

// Hit effects that ride on the arrow head.
public static class ParticleObject
{
    // Puts the effect on the head, pushed along the way the arrow moved.
    public static void attachHitEffectDefine(Transform effect, Transform header, Vector3 moveDirection = default(Vector3))
    {
        effect.SetParent(header);
        effect.localPosition = moveDirection.normalized * 0.1f;
        effect.localRotation = Quaternion.identity;
    }
}
