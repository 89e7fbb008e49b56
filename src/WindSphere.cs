using UnityEngine;

// A field's wind: the zone colliders around a point of an arrow's flight.
public class WindSphere : MonoBehaviour
{
    public Collider[] GetOverlaps(Vector3 pos, float radius)
    {
        return Physics.OverlapSphere(pos, radius);
    }
}
