using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using VELVEREN.Framework;

namespace VELVEREN.Util
{
    public class MonoAsyncTask : MonoSingleton<MonoAsyncTask>
	{
		private float mTime;
		private int _count;



		private CoroutineScheduler scheduler;

		protected override void OnAwake()
		{
		}

		/// <summary>
		/// Queued actions run from Update, which Unity calls on the main thread.
		/// </summary>
		public void QueueOnMainThread(Action action)
		{
		}

		public CoroutineNode addCoroutine(IEnumerator fiber)
		{
			return null;
		}

		public void QueueOnMainThread(Action action, float time)
		{
		}

		public void RemoveQueueOnMainThread(Action action)
		{
		}

		public void RemoveAllDelayedWork()
		{
		}

		public struct DelayedQueueItem
		{
			public float time;
			public Action action;
		}

		private List<DelayedQueueItem> _delayed;
		private List<DelayedQueueItem> _currentDelayed;
		private List<Action> _actions;
		private List<Action> _currentActions;

		/// <summary>
		/// Unity calls this once per frame, only while the component is enabled.
		/// </summary>
		private void Update()
		{
		}
	}
}
