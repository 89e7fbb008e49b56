/*
 * Runs a scan flag shared by all instances. BeginScan sets the static mIsScanning, and Update on
 * any instance counts frames, clearing the flag after 61 of them. Each instance has its own
 * counter, so the first to pass 60 ends the scan for all.
 */
using UnityEngine;

public class ScanEffectController : MonoBehaviour
{
    public Material scanMat;
    public float velocity = 20f;
    public float scanDuring = 4f;
    private float scanTimeDelta;
    private static bool mIsScanning = false;
    private float mDis =60;

    private void Start()
    {
    }

    private void Update()
    {
        if (mIsScanning)
        {
            // Adds one per frame rather than Time.deltaTime, so the scan's length in seconds
            // depends on frame rate.
            scanTimeDelta += 1;

            if (scanTimeDelta > mDis)
            {
                mIsScanning = false;
                scanTimeDelta = 0;
            }
        }
    }

    private void OnRenderImage(RenderTexture src, RenderTexture dst)
    {
    }

    public static void BeginScan()
    {
        mIsScanning = true;
    }
}
