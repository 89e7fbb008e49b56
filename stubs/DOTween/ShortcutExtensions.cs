// Stand-in for DOTween's shortcut extension methods on Transform, RectTransform and Image (DOTween not available).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            DOSetter<Vector3> setter = v => target.localPosition = snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
            return Make(target, () => target.localPosition, setter, endValue, duration);
        }

        public static TweenerCore<float> DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.localPosition.x, x => { Vector3 p = target.localPosition; p.x = x; target.localPosition = p; }, endValue, duration);
        }

        public static TweenerCore<float> DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.localPosition.y, y => { Vector3 p = target.localPosition; p.y = y; target.localPosition = p; }, endValue, duration);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<Quaternion> DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            // The shortest way round to the end rotation.
            return Make(target, () => target.localRotation, q => target.localRotation = q, Quaternion.Euler(endValue), duration, Quaternion.Slerp);
        }

        /// <summary>
        /// Swings only along strength, the same way each time, unlike DOTween, whose shake goes in
        /// random directions (randomness 90 by default).
        /// </summary>
        public static TweenerCore<Vector3> DOShakeScale(this Transform target, float duration, Vector3 strength)
        {
            // Ten swings of the given strength that die out, ending on the starting scale.
            return Make(target, () => target.localScale, v => target.localScale = v, strength, duration,
                (start, amount, t) => start + amount * (Mathf.Sin(t * Mathf.PI * 20f) * (1f - t)));
        }

        public static TweenerCore<Vector2> DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return Make(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Vector2.LerpUnclamped);
        }

        public static TweenerCore<float> DOFade(this Image target, float endValue, float duration)
        {
            return Make(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration);
        }

        /// <summary>
        /// Returns nothing, unlike DOTween's DOKill, which gives the number of tweens it killed.
        /// </summary>
        public static void DOKill(this Component target, bool complete = false)
        {
            DOTween.Kill(target, complete);
        }

        private static TweenerCore<Vector3> Make(Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(target, getter, setter, endValue, duration, Vector3.LerpUnclamped);
        }

        private static TweenerCore<float> Make(Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(target, getter, setter, endValue, duration, Mathf.LerpUnclamped);
        }

        private static TweenerCore<T> Make<T>(Object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, System.Func<T, T, float, T> lerp)
        {
            return new TweenerCore<T>(getter, setter, endValue, duration, lerp).SetTarget(target);
        }
    }
}
