/*
 * Fades a CanvasGroup's alpha between two values along an animation curve, starting a set delay
 * after Play or PlayReverse. Update drives the fade each frame until the time fraction reaches 1,
 * and turns raycast blocking off whenever alpha is 0.
 */
using System;
using UnityEngine;

namespace ixdato
{
	public class TweenCanvasAlpha : MonoBehaviour
	{
		[Range(0f, 1f)]
		public float from;
		[Range(0f, 1f)]
		public float to;
		public AnimationCurve animationCurve;
		public float during;
		public float delay;
		public bool playOnAwake;
		public CanvasGroup canvasGroup;
		private bool mDoUpdate;
		private bool mReverse;
		private float mLastUpdateTime;

		private void Awake()
		{
			if (canvasGroup == null)
				canvasGroup = GetComponent<CanvasGroup>();
			if (playOnAwake)
				Play();
		}

		// Fades from -> to over during seconds, after delay.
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

		private void Update()
		{
			if (!mDoUpdate || Time.time < mLastUpdateTime)
				return;
			// For example, with during 2 and delay 0.5, Play at time 10 starts at 10.5 and gives t
			// 0.5 at 11.5. A during of 0 or less jumps straight to the end.
			float t = during > 0f ? Mathf.Clamp01((Time.time - mLastUpdateTime) / during) : 1f;
			float k = animationCurve.Evaluate(mReverse ? 1f - t : t);
			canvasGroup.alpha = Mathf.LerpUnclamped(from, to, k);
			ModifyRayCast();
			mDoUpdate = t < 1f;
		}

		// A faded-out group lets touches through.
		private void ModifyRayCast()
		{
			canvasGroup.blocksRaycasts = canvasGroup.alpha > 0f;
		}
	}
}
