/*
 * Moves a RectTransform's anchored position, both axes included, between two points set in the
 * inspector, along an animation curve after a delay. It stops at the end, or repeats when forever
 * is set.
 */
using UnityEngine;

namespace ixdato
{
	public class TweenMoveRectTransformY : MonoBehaviour
	{
		public Vector2 from;
		public Vector2 to;
		public AnimationCurve animationCurve;
		public float during;
		public bool playOnAwake;
		public bool forever;
		public float delay;
		private bool mDoUpdate;
		private bool mReverse;
		private float mLastUpdateTime;
		private RectTransform rectTrans;
		private Vector2 mPos;

		private void Awake()
		{
			rectTrans = transform as RectTransform;
			if (playOnAwake)
				Play();
		}

		// Moves the anchored position from -> to over during seconds after delay; forever repeats it.
		public void Play()
		{
			mReverse = false;
			mDoUpdate = true;
			mLastUpdateTime = Time.time + delay;
		}

		public void PlayReverse()
		{
			mReverse = true;
			mDoUpdate = true;
			mLastUpdateTime = Time.time + delay;
		}

		public void Stop()
		{
			// Only halts updates, so the object stays wherever the last frame put it.
			mDoUpdate = false;
		}

		private void Update()
		{
			if (!mDoUpdate || Time.time < mLastUpdateTime)
				return;
			float t = during > 0f ? Mathf.Clamp01((Time.time - mLastUpdateTime) / during) : 1f;
			// Reverse evaluates the curve at 1 - t, so the move runs from to back to from.
			mPos = Vector2.LerpUnclamped(from, to, animationCurve.Evaluate(mReverse ? 1f - t : t));
			rectTrans.anchoredPosition = mPos;
			if (t >= 1f)
			{
				mDoUpdate = forever;
				mLastUpdateTime = Time.time;
			}
		}
	}
}
