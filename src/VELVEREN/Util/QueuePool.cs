using System.Collections.Generic;

namespace VELVEREN.Util
{
    // A queue shared between the caller's thread and one worker thread (AsyncTask): Working while a worker drains it, Eagering while it waits for work.
    public class QueuePool<T>
    {
        private readonly Queue<T> queue = new Queue<T>();
        public QueuePoolState State = QueuePoolState.Eagering;

        // Queues the item; true when the pool was idle and the caller must start a worker for it.
        public bool Push(T item)
        {
            lock (queue)
            {
                queue.Enqueue(item);
                if (State == QueuePoolState.Working)
                    return false;
                State = QueuePoolState.Working;
                return true;
            }
        }

        // The next item, or false (and the pool goes idle) when none is left.
        public bool Pop(out T item)
        {
            lock (queue)
            {
                if (queue.Count > 0)
                {
                    item = queue.Dequeue();
                    return true;
                }
                State = QueuePoolState.Eagering;
                item = default(T);
                return false;
            }
        }
    }
}
