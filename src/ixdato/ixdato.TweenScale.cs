/*
 * Scales the transform linearly from one vector to another, or back with PlayReverse, over a set
 * time after a delay.
 */
using UnityEngine;

namespace ixdato
{
	public class TweenScale : MonoBehaviour
	{
		public Vector3 from;
		public Vector3 to;
		public float during;
		public bool playOnAwake;
		public float delay;
		private bool mDoUpdate;
		private bool mReverse;
		private float mLastUpdateTime;

		private void Awake()
		{
			if (playOnAwake)
				Play();
		}

		// Scales from -> to, linearly over during seconds, after delay.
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
			float t = during > 0f ? Mathf.Clamp01((Time.time - mLastUpdateTime) / during) : 1f;
			transform.localScale = Vector3.Lerp(from, to, mReverse ? 1f - t : t);
			// With a during of 0 or less, t is 1 at once, so a single frame sets the final scale
			// and stops.
			mDoUpdate = t < 1f;
		}
	}
}
