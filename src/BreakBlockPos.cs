using UnityEngine;

// A block of dirt the rolling ball breaks; spaColl are the colliders its pieces spawn beside.
public class BreakBlockPos : MonoBehaviour
{
    public Collider[] spaColl;
}
