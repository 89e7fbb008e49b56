/*
 * A MonoBehaviour with Awake and Start hooks and a loadFinished handler that takes a
 * UnityEngine.Object.
 */
using System;
using Allance;
using UnityEngine;

public class GameLoaded : MonoBehaviour
{
	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void loadFinished(UnityEngine.Object uobj)
	{
	}
}
