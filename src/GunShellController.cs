/*
 * Declares a shell component whose inspector lifetime is limited to 0.5–1.5, with a force shared
 * by all shells and a Rigidbody slot. Its spawn, configure, torque and removal methods hold no
 * statements.
 */
using System;
using UnityEngine;

public class GunShellController : MonoBehaviour
{
	[Range(0.5f, 1.5f)]
	public float lifetime;
	public static float shelloutForce;

	public Rigidbody shellRigi;

	private Transform shellTrans;
	private void Awake()
	{
	}

	internal static void SpawnFromWeapon(Transform shellOuter, GameObject shellObj)
	{
	}

	internal static void SpawnFromWeapon(Transform shellOuter, GameObject shellObj, bool isDisorderly)
	{
	}

	private void Configure(Vector3 outForce)
	{
	}

	private void RemoveShell()
	{
	}

	private void ReturnObjToPool()
	{
	}

	private void AddTorque(float value)
	{
	}
}
