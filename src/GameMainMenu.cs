/*
 * A MonoBehaviour with a Start hook, an Inint method and an Inspector-set array of RectTransforms.
 */
using AW.Net;
using UnityEngine;

public class GameMainMenu : MonoBehaviour
{
	private void Start()
	{
	}

	private void Inint()
	{
	}

	[SerializeField]
	private RectTransform[] ani_Rect;
}
