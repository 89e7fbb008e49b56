using UnityEngine;

namespace Extensions
{
    // Flight directions of thrown objects.
    public static class PhysicsLib
    {
        // The starting direction of an arc from one point to another that rises to maxHeight.
        public static Vector3 CalculateDirection(Vector3 from, Vector3 to, float maxHeight)
        {
            return (to - from + Vector3.up * maxHeight).normalized;
        }
    }
}
