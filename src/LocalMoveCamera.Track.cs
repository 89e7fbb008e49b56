using UnityEngine;

// The following camera's settings and helpers: heights and ranges it keeps, the time it takes to
// reach the middle ground, and the arrow it follows.
public partial class LocalMoveCamera
{
    // The view the hit effects are put under.
    public class View
    {
        private readonly Transform root;

        public View(Transform root)
        {
            this.root = root;
        }

        public Transform transform()
        {
            return root;
        }
    }

    public const float CameraSpeed = 30f;

    [SerializeField] private float CameraBottom = 0.5f;
    [SerializeField] private float MinGroundHeight = 1f;
    private float m_baseGroundHeight;
    [SerializeField] private float MinBowHeight = 1.5f;
    [SerializeField] private float MaxBowHeight = 3f;
    [SerializeField] private float MaxGroundHeight = 1f;
    [SerializeField] private float RangeDistanceTo = 100f;
    [SerializeField] private float TrackDistanceTime = 1f;
    [SerializeField] private float CameraBackSideMinRange = 1f;
    [SerializeField] private float CameraBackSideRange = 3f;
    [SerializeField] private float hittingShakeTime = 0.45f;
    [SerializeField] private float hittingShakePitch = 0.684f;
    private float m_trackTime = 1f;

    // The time the camera takes from the start to the middle ground before the target.
    private float GetMiddleGround(Vector3 startPos, Vector3 targetPos)
    {
        return Mathf.Max(GetDistance(startPos, targetPos) * 0.5f / CameraSpeed, 0.1f);
    }

    private float GetDistance(Vector3 a, Vector3 b)
    {
        return Vector3.Distance(a, b);
    }

    // The track starts where the camera is now.
    private void OnCollisionLsnrEx(ref Vector3 startPos, ref Vector3 targetPos)
    {
        startPos = m_camera.transform.position;
    }

    // After a hit the track ends where the arrow sticks.
    private void OnCollisionLsnrEx(ref Vector3 startPos, ref Vector3 targetPos, TargetObject target, ArrowObject arrow, bool isHead)
    {
        startPos = m_camera.transform.position;
        targetPos = arrow.anchor.position;
    }

    private View GetCurrentView()
    {
        return new View(transform.parent != null ? transform.parent : transform);
    }

    // Follows this arrow head; null stops following.
    public void SetTarget(Transform target)
    {
        _followActive = target != null;
        if (target != null)
        {
            m_arrowHeadTrans = target;
        }
    }
}
