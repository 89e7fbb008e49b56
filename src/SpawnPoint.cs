using UnityEngine;

// A place in the field where a target is spawned (targets stand as its children).
public class SpawnPoint : MonoBehaviour
{
}
