/*
 * Holds a ShootView reference and exposes initialization, activation, entry and destruction hooks
 * for a target.
 */
using UnityEngine;

public class TargetEnterLocation : MonoBehaviour
{
	private ShootView view;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnInit()
	{
	}

	public void OnTargetActivate()
	{
	}

	public void OnTargetEnter()
	{
	}

	public void OnTargetDestroy()
	{
	}
}
