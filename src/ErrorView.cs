/*
 * A Unity component that holds a close button set in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

public class ErrorView : MonoBehaviour
{
	[SerializeField]
	private Button btn_close;

	private void Start()
	{
	}

	private void shutdown()
	{
	}
}
