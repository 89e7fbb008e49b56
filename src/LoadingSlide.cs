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
		while (flag)
		{
			progress = (progress + STEP) % 1f;
			rt_slide.localPosition = localPos + new Vector3(width * progress, 0f, 0f);
			yield return null;
		}
	}

	// Starts the slide moving over its own width, STEP of it each frame, over and over.
	public void jumpLoop()
	{
		width = rt_slide.rect.width;
		localPos = rt_slide.localPosition;
		progress = 0f;
		flag = true;
		StartCoroutine(RunRepeat());
	}
}
