using System.Collections.Generic;
using UnityEngine;

// Ground tests for the following camera, and the outline of hit effects.
public static class ShootUtility
{
    public const float PROBE_HEIGHT = 100f;

    // The highest ground right under a point, or null over nothing.
    public static GroundPerception GetMaxHeightGround(Vector3 pos, Quaternion rotation)
    {
        RaycastHit hit;
        if (!Physics.Raycast(pos + Vector3.up * PROBE_HEIGHT, Vector3.down, out hit, PROBE_HEIGHT * 2f))
        {
            return null;
        }
        GroundPerception ground = new GroundPerception();
        ground.normalHit.height = hit.point.y;
        return ground;
    }

    // The height of the ground where a shot along dir from pos reaches the depth maxZ; 0 over nothing.
    public static float GetGroundHeight(Vector3 dir, Vector3 pos, float maxZ)
    {
        Vector3 at = dir.z > 0f ? pos + dir * ((maxZ - pos.z) / dir.z) : pos;
        GroundPerception ground = GetMaxHeightGround(at, Quaternion.identity);
        return ground == null ? 0f : ground.normalHit.height;
    }

    // Shows the outline pieces of a hit effect.
    public static void FxPlusOutlines(EnvMaterials mat, List<MeshRenderer> outlines)
    {
        foreach (MeshRenderer mr in outlines)
        {
            mr.enabled = true;
        }
    }
}
