using UnityEngine;

// Where a target's item tips appear: its critical point (its child "CritPoint", else a unit above
// it) after a critical hit, else its hit point (the centre of its collider).
public partial class TargetObject
{
    public bool isCritical;

    public Vector3 CritPoint()
    {
        Transform point = transform.Find("CritPoint");
        return point != null ? point.position : transform.position + Vector3.up;
    }

    public Vector3 HitPoint()
    {
        Collider body = GetComponent<Collider>();
        return body != null ? body.bounds.center : transform.position;
    }
}
