/*
 * Lets any thread hand work to the Unity main thread. Queued actions run in the next Update, and
 * delayed ones run in the first Update at or after their due time. Each list has its own lock.
 */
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

		public void QueueOnMainThread(Action action)
		{
			lock (_actions)
			{
				_actions.Add(action);
			}
		}

		public CoroutineNode addCoroutine(IEnumerator fiber)
		{
			return null;
		}

		public void QueueOnMainThread(Action action, float time)
		{
			lock (_delayed)
			{
				// The due time is absolute game time: a delay of 2 queued at Time.time 10 runs in
				// the first Update where Time.time is at least 12.
				_delayed.Add(new DelayedQueueItem { time = Time.time + time, action = action });
			}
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

		private List<DelayedQueueItem> _delayed = new List<DelayedQueueItem>();
		private List<DelayedQueueItem> _currentDelayed = new List<DelayedQueueItem>();
		private List<Action> _actions = new List<Action>();
		private List<Action> _currentActions = new List<Action>();

		private void Update()
		{
			lock (_actions)
			{
				// Items are moved out under the lock and run outside it, so an action can queue
				// more work without deadlocking. That new work waits for a later frame.
				_currentActions.AddRange(_actions);
				_actions.Clear();
			}
			foreach (Action a in _currentActions)
				a();
			_currentActions.Clear();
			lock (_delayed)
			{
				_currentDelayed.AddRange(_delayed.FindAll(d => d.time <= Time.time));
				_delayed.RemoveAll(d => d.time <= Time.time);
			}
			foreach (DelayedQueueItem d in _currentDelayed)
				d.action();
			_currentDelayed.Clear();
		}
	}
}
