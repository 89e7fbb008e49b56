/*
 * Moves a RectTransform's anchored position by a fixed offset from where it stood when SetInitPos
 * last ran, along an animation curve after a delay. Update interpolates every frame. At the end it
 * either stops or, with forever, restarts at once from the start point without the delay.
 */
using UnityEngine;

namespace ixdato
{
	public class TweenMoveRectTransformOffset : MonoBehaviour
	{
		public Vector2 offset;
		private Vector2 from;
		private Vector2 to;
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
			SetInitPos();
			if (playOnAwake)
				Play();
		}

		// Takes the current anchored position as the start; the tween moves by offset from there.
		public void SetInitPos()
		{
			// Call this again after the object is moved elsewhere, or the tween snaps back to the
			// old start.
			from = rectTrans.anchoredPosition;
			to = from + offset;
		}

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

		// Stops and puts the object back at its start.
		public void Stop()
		{
			mDoUpdate = false;
			rectTrans.anchoredPosition = from;
		}

		private void Update()
		{
			if (!mDoUpdate || Time.time < mLastUpdateTime)
				return;
			float t = during > 0f ? Mathf.Clamp01((Time.time - mLastUpdateTime) / during) : 1f;
			mPos = Vector2.LerpUnclamped(from, to, animationCurve.Evaluate(mReverse ? 1f - t : t));
			rectTrans.anchoredPosition = mPos;
			if (t >= 1f)
			{
				// Looping restarts at t 0, so a forward loop jumps back to from on each cycle.
				mDoUpdate = forever;
				mLastUpdateTime = Time.time;
			}
		}
	}
}
