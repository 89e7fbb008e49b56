using UnityEngine;

// Points along a flight path.
public static class HandleUtility
{
    // The point a share t (0..1) of the way from one point to the other.
    public static Vector3 PathMove(Vector3 from, Vector3 to, float t)
    {
        return Vector3.Lerp(from, to, t);
    }
}
