/*
 * Sets the shader float _LightProbPower on this renderer's material, starting at to, then
 * resetting it at random 0.5–0.8 second intervals.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
[DisallowMultipleComponent]
[AddComponentMenu("Jalberix/Scene/Role/TransformLightProbPower")]
public class TransformLightProbPower : MonoBehaviour
{
    private Material mMat;
    public float blinkTime = 0;
    public float from = 0f;
    public float to = 0f;
    private float mLastUpdateTime = 0;
    private float t = 0;
    // Use this for initialization
    void Awake()
    {
        Renderer renderer = GetComponent<Renderer>();
        // Renderer.material returns a per-renderer instance, so other renderers are unaffected.
        mMat = renderer.material;
        mMat.SetFloat("_LightProbPower", to);
    }
    // Update is called once per frame
    void Update()
    {
        t -= Time.deltaTime;
        if (t <= 0f)
        {
            // The fraction is seconds since the last set divided by blinkTime, clamped by Lerp;
            // 0.6 s with blinkTime 1.2 gives halfway.
            mMat.SetFloat("_LightProbPower", Mathf.Lerp(from, to, (Time.time - mLastUpdateTime) / blinkTime));
            mLastUpdateTime = Time.time;
            t = Random.Range(0.5f, 0.8f);
        }
    }
}
