using UnityEngine;

// The wind zones laid over a field (forest, river bank): which zone colliders a point falls in and
// how far across the field a point lies.
public class WindHalo : MonoBehaviour
{
    public WindSphere myWind;
    public float minX = -50f;
    public float maxX = 50f;

    // 0 at the field's left edge, 1 at its right edge.
    public float getDistanceRadio(float x)
    {
        return Mathf.InverseLerp(minX, maxX, x);
    }
}
