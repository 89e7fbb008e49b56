// Stand-in for UnityEngine.AI's NavMesh, NavMeshPath and NavMeshAgent (engine not available): the walkable area is open ground, so a path is the straight line and an agent walks it at its speed.
namespace UnityEngine.AI
{
    public class NavMeshPath
    {
        public Vector3[] corners { get; internal set; } = new Vector3[0];
    }

    public static class NavMesh
    {
        /// <summary>
        /// The area mask and any obstacles are ignored and the path is always the straight segment,
        /// while Unity searches the baked NavMesh and can return false.
        /// </summary>
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int areaMask, NavMeshPath path)
        {
            path.corners = new[] { sourcePosition, targetPosition };
            return true;
        }
    }

    public class NavMeshAgent : Behaviour, IFrameStep
    {
        bool hasPath;
        Vector3 destination;

        public float speed { get; set; } = 3.5f;
        public float angularSpeed { get; set; } = 120f;
        public float acceleration { get; set; } = 8f;
        public float stoppingDistance { get; set; }
        public float baseOffset { get; set; }
        public int areaMask { get; set; } = -1;
        public bool updateRotation { get; set; } = true;
        public bool isStopped { get; set; }
        public bool isOnNavMesh { get { return enabled && gameObject.activeInHierarchy; } }
        public Vector3 velocity { get; set; }

        /// <summary>
        /// Always accepts the target and returns true, whereas Unity's agent returns false when it
        /// is off a NavMesh or finds no path.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        void IFrameStep.FrameStep(float dt)
        {
            if (!hasPath || isStopped)
            {
                velocity = Vector3.zero;
                return;
            }
            Vector3 to = destination - transform.position;
            float left = to.magnitude;
            if (left <= Mathf.Max(stoppingDistance, 1e-4f))
            {
                hasPath = false;
                velocity = Vector3.zero;
                return;
            }
            float step = Mathf.Min(speed * dt, left - stoppingDistance);
            velocity = to / left * speed;
            transform.position += to / left * Mathf.Max(step, 0f);
            Vector3 flat = new Vector3(to.x, 0f, to.z);
            if (updateRotation && flat.sqrMagnitude > 1e-8f)
            {
                transform.rotation = Quaternion.LookRotation(flat);
            }
        }
    }
}
