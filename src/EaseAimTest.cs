/*
 * Does nothing when attached as a component, because Start is empty.
 */
using UnityEngine;

public class EaseAimTest : MonoBehaviour
{
	private void Start()
	{
	}
}
