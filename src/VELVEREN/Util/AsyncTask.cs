/*
 * Runs actions off the calling thread through a lazily created single instance that holds
 * maxThreads queues (one here). RunAsync rotates across the queues. A queue gets a new draining
 * thread only when Push reports true. work catches and logs each action's exception so the
 * draining thread keeps going.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace VELVEREN.Util
{
    public class AsyncTask
    {
        private const int maxThreads = 1;

        private QueuePool<Action>[] container;
        private int _next;

        private static AsyncTask instance;

        public static AsyncTask Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AsyncTask();
                    instance.container = new QueuePool<Action>[maxThreads];
                    for (int i = 0; i < maxThreads; i++)
                        instance.container[i] = new QueuePool<Action>();
                }
                return instance;
            }
        }

        // Queues the action on a worker thread (the next pool in turn); the pool's thread starts when it was idle.
        public bool RunAsync(Action action)
        {
            // Masking with int.MaxValue keeps the index non-negative after _next wraps past
            // int.MaxValue.
            QueuePool<Action> pool = container[(_next++ & int.MaxValue) % maxThreads];
            if (pool.Push(action))
            {
                // This thread runs popped actions until Pop returns false. As a background thread,
                // it does not keep the process alive.
                new Thread(() =>
                {
                    Action next;
                    while (pool.Pop(out next))
                        work(next);
                }) { IsBackground = true }.Start();
            }
            return true;
        }

        private void work(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e.ToString());
            }
        }

        public void Quit()
        {
        }
    }
}
