using System;
using System.Runtime.CompilerServices;

namespace VELVEREN.Util
{
    /// <summary>
    /// Runs queued actions on a background thread. maxThreads sets how many there are.
    /// </summary>
    public class AsyncTask
    {
        private const int maxThreads = 1;

        private QueuePool<Action>[] container;

        public static AsyncTask Instance
        {
            get
            {
                return null;
            }
        }

        public bool RunAsync(Action action)
        {
            return false;
        }

        private void work(Action action)
        {
        }

        public void Quit()
        {
        }
    }
}
