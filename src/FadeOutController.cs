/*
 * Play stamps the start time; each Update after it sets every child renderer's material alpha,
 * idling while the start is -1.
 */
using UnityEngine;

// Fades an effect's renderers out over its duration.
public class FadeOutController : MonoBehaviour
{
    public float duration = 1f;
    private float mStart = -1f;

    public void Play()
    {
        mStart = Time.time;
    }

    private void Update()
    {
        if (mStart < 0f)
            return;
        // With duration 2, one second after Play gives alpha 0.5.
        float alpha = Mathf.Clamp01(1f - (Time.time - mStart) / duration);
        foreach (Renderer renderer in GetComponentsInChildren<Renderer>())
        {
            Color color = renderer.material.color;
            color.a = alpha;
            renderer.material.color = color;
        }
        if (alpha <= 0f)
            mStart = -1f;
    }
}
