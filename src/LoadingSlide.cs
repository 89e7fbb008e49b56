using System.Collections;
using UnityEngine;

public class LoadingSlide : MonoBehaviour
{
	private bool flag;

	[SerializeField]
	private RectTransform rt_slide;

	[SerializeField]
	private float STEP;

	private float width;

	private Vector3 localPos;

	private float progress;

	private void Start()
	{
	}

	/// <summary>
	/// A coroutine body; nothing in it runs unless it is started through StartCoroutine.
	/// </summary>
	private IEnumerator RunRepeat()
	{
		return null;
	}

	public void jumpLoop()
	{
	}
}
