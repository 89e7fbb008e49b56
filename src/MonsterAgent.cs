using UnityEngine.AI;

// The nav mesh agent a monster walks with.
public class MonsterAgent : NavMeshAgent
{
}
