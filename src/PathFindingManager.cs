/*
 * Calculates a NavMesh path from an agent's position to GameContext.NavTarget and logs each corner
 * as an error-level message. The path is not given to the agent, and objects without a
 * NavMeshAgent are ignored.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections.Generic;

public class PathFindingManager
{
    public void OnFindingPath(Transform agentTrans)
    {
        var agent = agentTrans.GetComponent<NavMeshAgent>();

        if (agent != null)
        {
            var cachePath = new NavMeshPath();
            // Area mask 1 allows only area 0, the built-in Walkable area.
            if (NavMesh.CalculatePath(agent.transform.position, GameContext.NavTarget, 1, cachePath))
            {
               for (int i = 0; i < cachePath.corners.Length; i++)
                {
                     Vector3 pos = cachePath.corners[i];
                     Debug.LogError("sh=Finding Path:Index=" + i+"---pos="+pos);
                }
            }
        }
    }

    private List<PathPointInfo> mPathPoints;

	private NavMeshAgent navMeshAgent;

	private const float minDistance = 2f;

	private bool isPathFinding;

	private int index;
}
