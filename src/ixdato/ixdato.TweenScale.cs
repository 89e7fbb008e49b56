using UnityEngine;

namespace ixdato
{
	/// <summary>
	/// Has no AnimationCurve field, unlike the other tweens in this namespace.
	/// </summary>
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
		}

		public void Play()
		{
		}

		public void PlayReverse()
		{
		}

		private void Update()
		{
		}
	}
}
