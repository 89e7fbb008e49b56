using UnityEngine;

namespace ixdato
{
	public class TweenMoveRectTransformY : MonoBehaviour
	{
		/// <summary>
		/// Both endpoints are full Vector2 values set in the Inspector, not single Y numbers.
		/// </summary>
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
		}

		public void Play()
		{
		}

		public void PlayReverse()
		{
		}

		public void Stop()
		{
		}

		private void Update()
		{
		}
	}
}
