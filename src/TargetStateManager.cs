/*
 * Sends a NavMeshAgent toward the current position of targetTrans when one is assigned.
 */
using UnityEngine;
using UnityEngine.AI;

[AddComponentMenu("Jalberix/Scene/Role/TargetStateManager")]
public class TargetStateManager : AnimationPlayer
{
    public NavMeshAgent navAgents;
    public Transform targetTrans;
    public Animator animator;
    private void Start()
    {
        // These overwrite any inspector values with components on this object, or null if absent.
        animator = GetComponent<Animator>();
        navAgents = GetComponent<NavMeshAgent>();
    }

    private void UpdateTargets()
    {
        if (targetTrans != null)
        {
            navAgents.SetDestination(targetTrans.position);
        }
    }
}
