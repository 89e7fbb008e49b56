// Stand-in for LeanTween's LTDescr (LeanTween not available): one tween, moved over player-loop game time, with its settings and callbacks.
using System;
using DG.Tweening.Core;
using UnityEngine;

public class LTDescr : ITweenStep
{
    private static int lastId;

    internal readonly GameObject owner;
    private readonly bool hasOwner;
    private readonly Func<Vector3> getter;
    private readonly Action<Vector3> setter;
    private readonly Vector3 to;
    private readonly float time;
    private Vector3 from;
    private float delay;
    private float passed;
    private Func<float, float> ease = t => t;
    private AnimationCurve curve;
    private Action onStart;
    private Action onComplete;
    private Action<float> onUpdateFloat;
    private Action<Vector3> onUpdateVector;
    private bool pingPong;
    private bool ignoreTimeScale;
    private bool paused;
    private bool started;
    private bool done;

    internal LTDescr(GameObject owner, Func<Vector3> getter, Action<Vector3> setter, Vector3 from, Vector3 to, float time)
    {
        this.from = from;
        id = ++lastId;
        this.owner = owner;
        hasOwner = owner is not null;
        this.getter = getter;
        this.setter = setter;
        this.to = to;
        this.time = time;
        TweenRunner.Add(this);
    }

    public int id { get; }

    public int uniqueId => id;

    public LTDescr setOnComplete(Action onComplete)
    {
        this.onComplete = onComplete;
        return this;
    }

    public LTDescr setOnStart(Action onStart)
    {
        this.onStart = onStart;
        return this;
    }

    public LTDescr setOnUpdate(Action<float> onUpdate)
    {
        onUpdateFloat = onUpdate;
        return this;
    }

    public LTDescr setOnUpdate(Action<Vector3> onUpdate)
    {
        onUpdateVector = onUpdate;
        return this;
    }

    public LTDescr setDelay(float delay)
    {
        this.delay = delay;
        return this;
    }

    public LTDescr setEase(LeanTweenType easeType)
    {
        switch (easeType)
        {
            case LeanTweenType.easeOutQuart:
                ease = t => 1f - Mathf.Pow(1f - t, 4f);
                break;
            case LeanTweenType.easeSpring:
                // Overshoots and settles on the end value.
                ease = t => 1f - Mathf.Cos(t * Mathf.PI * 2.5f) * Mathf.Exp(-5f * t);
                break;
        }
        return this;
    }

    /// <summary>
    /// A curve, once set, wins over any ease set before or after it, whereas in LeanTween the last
    /// setEase call decides.
    /// </summary>
    public LTDescr setEase(AnimationCurve curve)
    {
        this.curve = curve;
        return this;
    }

    public LTDescr setEaseOutExpo()
    {
        ease = t => 1f - Mathf.Pow(2f, -10f * t);
        return this;
    }

    public LTDescr setIgnoreTimeScale(bool useUnscaledTime)
    {
        ignoreTimeScale = useUnscaledTime;
        return this;
    }

    public LTDescr setLoopPingPong()
    {
        pingPong = true;
        return this;
    }

    /// <summary>
    /// Nothing here clears paused, so a paused tween stays where it is until it is cancelled,
    /// whereas LeanTween's LTDescr has resume() to carry on.
    /// </summary>
    public LTDescr pause()
    {
        paused = true;
        return this;
    }

    public void cancel()
    {
        done = true;
    }

    bool ITweenStep.Step()
    {
        if (done || (hasOwner && owner == null))
        {
            // Cancelled, or its object was destroyed: dropped without callbacks.
            done = true;
            return false;
        }
        if (paused)
        {
            return true;
        }
        passed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (passed < delay)
        {
            return true;
        }
        if (!started)
        {
            started = true;
            if (getter != null)
            {
                from = getter();
            }
            onStart?.Invoke();
        }
        float ratio = time > 0f ? (passed - delay) / time : 1f;
        if (pingPong)
        {
            float cycle = Mathf.Floor(ratio);
            ratio -= cycle;
            Apply(cycle % 2f == 0f ? ratio : 1f - ratio);
            return true;
        }
        if (ratio < 1f)
        {
            Apply(ratio);
            return true;
        }
        Apply(1f);
        done = true;
        onComplete?.Invoke();
        return false;
    }

    private void Apply(float ratio)
    {
        float k = curve != null ? curve.Evaluate(ratio) : ratio >= 1f ? 1f : ease(ratio);
        Vector3 value = from + (to - from) * k;
        setter?.Invoke(value);
        onUpdateFloat?.Invoke(value.x);
        onUpdateVector?.Invoke(value);
    }
}
