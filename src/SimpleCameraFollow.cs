using UnityEngine;

// A camera that follows a flying object; performanceFollow lets it follow the end of a flight.
public class SimpleCameraFollow : MonoBehaviour
{
    public Transform target;
    public bool performanceFollow;
    public Vector3 offset = new Vector3(0f, 2f, -5f);

    private void LateUpdate()
    {
        if (performanceFollow && target != null)
            transform.position = target.position + offset;
    }
}
