/*
 * Holds an Animation and a RectTransform for a combo item, plus public but hidden size, camera and
 * FightFloatingWordContrl fields that other scripts set.
 */
using UnityEngine;
public class ComboItem : MonoBehaviour
{
	[SerializeField]
	private Animation ani;

	[HideInInspector]
	public Camera mCamera;

	[SerializeField]
	private RectTransform rect;

	[HideInInspector]
	public float width;

	[HideInInspector]
	public float Height;

	[HideInInspector]
	public FightFloatingWordContrl floatContrl;

	public void PalyFloatAni(Vector3 mHitPos)
	{
	}
}
