// Stand-in for NGUI's tween components TweenPosition and TweenScale (NGUI not available): Begin moves the object's local value to the target over the duration, shaped by an optional curve.
using UnityEngine;

/// <summary>
/// Plays once only, with no delay, loop or ping-pong style and no onFinished callbacks, unlike
/// NGUI's UITweener, which offers them.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration;
    public AnimationCurve animationCurve;
    private float elapsed;

    internal static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>();
        if (tween == null)
        {
            tween = go.AddComponent<T>();
        }
        tween.duration = duration;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }

    private void Update()
    {
        elapsed += Time.unscaledDeltaTime;
        float factor = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        Sample(animationCurve != null ? animationCurve.Evaluate(factor) : factor);
        if (factor >= 1f)
        {
            enabled = false;
        }
    }

    internal abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }

    internal override void Sample(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale, AnimationCurve curve)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.animationCurve = curve;
        return tween;
    }

    internal override void Sample(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }
}
