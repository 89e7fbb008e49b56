using UnityEngine;

// Moves a transform on behalf of the object that owns the move.
public static class TransformExtensions
{
    public static void SetPosition(this Transform trans, Vector3 position, Object owner)
    {
        trans.position = position;
    }
}
