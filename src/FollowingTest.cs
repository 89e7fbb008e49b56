/*
 * Each late update sets the object's world position to m_target's, then resets its local position
 * to the one recorded in Awake.
 */
using UnityEngine;

public class FollowingTest : MonoBehaviour
{
	private void Awake()
	{
		this.m_localTargetPosition = base.transform.localPosition;
	}

	private void LateUpdate()
	{
		base.transform.position = this.m_target.position;
		base.transform.localPosition = this.m_localTargetPosition;
	}

	public Transform m_target;

	private Vector3 m_localTargetPosition;
}
