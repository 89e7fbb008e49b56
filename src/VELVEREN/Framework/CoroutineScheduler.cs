using System.Collections;

namespace VELVEREN.Framework
{
    // A coroutine that MonoAsyncTask's scheduler runs: the routine itself.
    public class CoroutineNode
    {
        public IEnumerator fiber;
    }

    // The scheduler MonoAsyncTask keeps for its coroutines.
    public class CoroutineScheduler
    {
    }
}
