using UnityEngine;

// A target pulled by a rope: only its pull collider takes shots, in the round it is set for.
public class TrionfanLogic : MonoBehaviour
{
    public Collider PullCollider;
    public int CurrentRound;
}
