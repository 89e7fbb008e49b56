// Stand-in for the Ragdoll and Transitions asset's RagdollManagerHum component (MLSpace): only looked up and held.
using UnityEngine;

namespace MLSpace
{
    public class RagdollManagerHum : MonoBehaviour
    {
    }
}
