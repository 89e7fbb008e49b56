/*
 * Test enemy that on Start adds and configures a NavMeshAgent, then casts a ray from a fixed start
 * point to record where it meets a collider whose name contains "[End_1]". The first Update starts
 * one coroutine, which after six seconds freezes the animator and calls Attack. The hit and death
 * overrides return fixed values and change nothing.
 */
using System;
using System.Collections;
using UnityEngine;

public class EnemyTest : AnimationPlayer
{
    private UnityEngine.AI.NavMeshAgent navAgent;
    public Animator mAnimator;

    private Vector3 groundPos, boxPos1, boxPos2, otherBoxPos;

    private Vector3 playerPos;

    private Vector3 brithPos;

    private bool isWalking = false;

    private float duration = 1;

    private float offlinkDetla = 3;

    public AnimationCurve curve;

    private Vector3[] pathArray;

    private int stepIndex;

    private const int maxStepIndex = 4;

    private bool canJump;

    private float jumpDetla;

    private bool init1;

    private bool init3;

    private Vector3 startPos;

    private Vector3 endPos;

    private enum navState
    {
        ground = 0,
        jumpDone = 1,
        dropDone = 2,
        jumpOther = 3,
    }


    void Start()
    {
		//初始化起始位置 与 弹药坐标点
		startPos = new Vector3(63.0f, 30f, -180f);

		endPos = new Vector3(47f, 32f, -304f);

		navAgent = this.gameObject.AddComponent<UnityEngine.AI.NavMeshAgent>();

		playerPos = endPos;

		// Unit vector in the ground plane at -44 degrees from +x, about (0.72, 0, -0.69).
		Vector3 dir = new Vector3(Mathf.Cos(-44 * Mathf.Deg2Rad), 0, Mathf.Sin(-44 * Mathf.Deg2Rad));

		navAgent.baseOffset = 0.1f;
		navAgent.areaMask = 1;
		navAgent.angularSpeed = 120;
		navAgent.acceleration = 8;
		navAgent.stoppingDistance = 0;
		navAgent.speed = 5;


		int layermask = -2047;

		// Casts up to 100 units and logs every hit; if several match, the one later in the
		// returned array is kept in otherBoxPos.
		RaycastHit[] hits = Physics.RaycastAll(new Vector3(startPos.x, startPos.y, startPos.z), dir, 100, layermask);

		for (int i = 0; i < hits.Length; i++)
		{
            Debug.LogError(hits[i].collider.name);
			if (hits[i].collider.name.Contains("[End_1]"))
            {
                var hitPoint = hits[i].point;

                otherBoxPos = hitPoint;

				Debug.DrawLine(startPos, hitPoint, Color.red, 25, false);
            }
		}
    }

	void Update()
	{
		if (!isWalking)
		{
			// Set at once, so the coroutine starts only on the first frame.
			isWalking = true;
			StartCoroutine(changeAtatck());
		}
	}

    IEnumerator jump()
    {
        if(pathArray.Length > 0)
        {
            yield return null;
        }
    }

	private IEnumerator changeWalk()
    {
        yield return new WaitForSeconds(offlinkDetla);
	}

    IEnumerator changeAtatck()
    {
        yield return new WaitForSeconds(6);
        // The animator is frozen before Attack is called.
        mAnimator.speed = 0;
		Attack();
    }

	//面向弹药位置
	IEnumerator FaceToPlayer()
	{
		mAnimator.speed = 0;
		yield return new WaitForSeconds(2);
		mAnimator.SetBool("Attack", true);
		mAnimator.speed = 0;

		yield return null;
	}

    protected override float hit(ShootResult sr, ShootData data, int life)
    {
        // Returns a fixed value whatever the shot or remaining life.
        return 0.467f;
    }

    protected override float death(ShootResult sr, ShootData data)
    {
        return 0.4f;
    }
}
