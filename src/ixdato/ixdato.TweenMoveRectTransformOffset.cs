using UnityEngine;

namespace ixdato
{
	public class TweenMoveRectTransformOffset : MonoBehaviour
	{
		public Vector2 offset;
		/// <summary>
		/// Unlike the other tweens, the endpoints are private here; only offset is set in the
		/// Inspector.
		/// </summary>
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
		}

		public void SetInitPos()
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
