using System;
using UnityEngine;

namespace ixdato
{
	public class TweenCanvasAlpha : MonoBehaviour
	{
		/// <summary>
		/// The Inspector keeps both ends within 0 to 1, the range CanvasGroup.alpha uses.
		/// </summary>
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

		private void ModifyRayCast()
		{
		}
	}
}
