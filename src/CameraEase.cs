/*
 * Glides a camera to a target over TIME seconds as a coroutine, each frame placing it an eased
 * fraction of the way there.
 */
using System.Collections;
using UnityEngine;

// Moves a camera to a point over a time, eased; a coroutine step to yield on.
public static class CameraEase
{
    public static IEnumerator EaseMove(this Camera camera, Vector3 TARGET_POS, float TIME, EaseType EASE)
    {
        Transform trans = camera.transform;
        Vector3 from = trans.position;
        for (float t = 0f; t < TIME; t += Time.deltaTime)
        {
            trans.position = Vector3.Lerp(from, TARGET_POS, Ease(EASE, t / TIME));
            yield return null;
        }
        // The loop stops short of TIME, so this lands the camera exactly on the target; a TIME of
        // zero or less skips the loop and jumps at once.
        trans.position = TARGET_POS;
    }

    public static float Ease(EaseType ease, float t)
    {
        switch (ease)
        {
            case EaseType.Sine:
                // Eases in and out: a t of 0.25 gives about 0.15.
                return 0.5f - 0.5f * Mathf.Cos(t * Mathf.PI);
            case EaseType.SineOut:
                return Mathf.Sin(t * Mathf.PI * 0.5f);
            default:
                return t;
        }
    }
}
