using UnityEngine;

namespace VELVEREN.Loader
{
    public partial class ResLoaderMgr
    {
        private static readonly ResLoaderMgr instance = new ResLoaderMgr();

        // The object the asynchronous loads run their coroutines on; it outlives scene changes.
        private class Node : MonoSingleton<Node>
        {
        }

        private MonoBehaviour node
        {
            get { return Node.Instance; }
        }
    }
}
