/*
 * Has no effect when attached, because Start is empty.
 */
using UnityEngine;

public class FantasiticSkyBox : MonoBehaviour
{
	private void Start()
	{
	}
}
