/*
 * Gives the inspector a gold collision Transform slot; Awake and Start do nothing.
 */
using UnityEngine;

public class GoldExplodController : MonoBehaviour
{
	public Transform goldCollison;
	private Vector3 mPos;
	private void Awake()
	{
	}
	private void Start()
	{
	}
}
