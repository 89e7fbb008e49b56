// Stand-in for DOTween's Tween, Tweener and Sequence (DOTween not available): a tween moves its value over player-loop time, then calls OnComplete.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T value);

    public abstract class Tween : ITweenStep
    {
        internal object id;
        internal object target;
        internal float delay;
        internal float duration;
        internal bool independentUpdate;
        internal bool playing = true;
        internal TweenCallback onComplete;
        private float elapsed;
        private bool started;
        private bool killed;

        internal Tween(float duration)
        {
            this.duration = duration;
            TweenRunner.Add(this);
        }

        internal bool Matches(object targetOrId)
        {
            return !killed && (ReferenceEquals(target, targetOrId) || Equals(id, targetOrId));
        }

        bool ITweenStep.Step()
        {
            if (killed)
            {
                return false;
            }
            if (target is UnityEngine.Object owner && owner == null)
            {
                // The target was destroyed: the tween dies quietly, without its callbacks.
                killed = true;
                return false;
            }
            if (!playing)
            {
                return true;
            }
            elapsed += independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime;
            if (elapsed < delay)
            {
                return true;
            }
            float time = elapsed - delay;
            if (time < duration)
            {
                Advance(time);
                return true;
            }
            Complete();
            return false;
        }

        internal void Complete()
        {
            if (killed)
            {
                return;
            }
            Advance(duration);
            killed = true;
            onComplete?.Invoke();
        }

        /// <summary>
        /// Internal here, so game code can stop a tween only through DOTween.Kill or DOKill,
        /// whereas DOTween also offers Kill and Complete on the tween itself.
        /// </summary>
        internal void Kill()
        {
            killed = true;
        }

        private void Advance(float time)
        {
            if (!started)
            {
                started = true;
                Begin();
            }
            Apply(time);
        }

        internal virtual void Begin()
        {
        }

        internal abstract void Apply(float time);
    }

    public abstract class Tweener : Tween
    {
        internal Tweener(float duration) : base(duration)
        {
        }
    }

    public sealed class TweenerCore<T> : Tweener
    {
        private readonly DOGetter<T> getter;
        private readonly DOSetter<T> setter;
        private readonly Func<T, T, float, T> lerp;
        private readonly T end;
        private T start;
        private bool fromSet;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T end, float duration, Func<T, T, float, T> lerp) : base(duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.lerp = lerp;
        }

        public TweenerCore<T> From(T from)
        {
            start = from;
            fromSet = true;
            setter(from);
            return this;
        }

        internal override void Begin()
        {
            if (!fromSet)
            {
                start = getter();
            }
        }

        /// <summary>
        /// There is no SetEase here, so every TweenerCore eases OutQuad, whereas DOTween lets each
        /// tween pick its ease.
        /// </summary>
        internal override void Apply(float time)
        {
            // DOTween's default ease, OutQuad.
            float t = duration > 0f ? Mathf.Clamp01(time / duration) : 1f;
            setter(lerp(start, end, t * (2f - t)));
        }
    }

    /// <summary>
    /// Holds only intervals and callbacks, unlike DOTween's Sequence, into which tweens can also be
    /// appended, joined or inserted.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        private int fired;

        internal Sequence() : base(0f)
        {
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence PrependInterval(float interval)
        {
            for (int i = 0; i < callbacks.Count; i++)
            {
                callbacks[i] = new KeyValuePair<float, TweenCallback>(callbacks[i].Key + interval, callbacks[i].Value);
            }
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            callbacks.Add(new KeyValuePair<float, TweenCallback>(duration, callback));
            return this;
        }

        internal override void Apply(float time)
        {
            while (fired < callbacks.Count && callbacks[fired].Key <= time)
            {
                callbacks[fired++].Value?.Invoke();
            }
        }
    }
}
