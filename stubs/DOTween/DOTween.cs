// Stand-in for DOTween's DOTween and DOVirtual entry points (DOTween not available): create, kill and complete tweens.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static TweenerCore<Color> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return new TweenerCore<Color>(getter, setter, endValue, duration, Color.Lerp);
        }

        public static TweenerCore<float> To(DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            return new TweenerCore<float>(() => startValue, setter, endValue, duration, Mathf.LerpUnclamped);
        }

        public static TweenerCore<Color> ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            // Only the alpha moves; the colour channels stay what the getter reports.
            return new TweenerCore<Color>(getter, value => { Color c = getter(); c.a = value.a; setter(c); }, new Color(0f, 0f, 0f, endValue), duration, Color.Lerp);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>
        /// Returns nothing, unlike DOTween's Kill, which gives the number of tweens it killed.
        /// </summary>
        public static void Kill(object targetOrId, bool complete = false)
        {
            foreach (ITweenStep item in TweenRunner.Snapshot())
            {
                if (item is Tween tween && tween.Matches(targetOrId))
                {
                    if (complete)
                    {
                        tween.Complete();
                    }
                    tween.Kill();
                }
            }
        }

        /// <summary>
        /// Completing a Sequence here also fires the callbacks it has yet to reach, whereas
        /// DOTween's Complete skips them unless its withCallbacks argument is true.
        /// </summary>
        public static void Complete(object targetOrId)
        {
            Kill(targetOrId, true);
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            // As in DOTween, a delayed call runs on unscaled time unless told otherwise.
            Sequence sequence = DOTween.Sequence().AppendInterval(delay).AppendCallback(callback);
            sequence.independentUpdate = true;
            return sequence;
        }

        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return DOTween.To(value => onVirtualUpdate(value), from, to, duration);
        }
    }
}
