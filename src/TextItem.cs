/*
 * Holds Inspector-set references to an image, a text, an animation and two sprites, plus public
 * position, size and camera values; both methods have empty bodies, so calling either changes
 * nothing.
 */
using tk2dRuntime.TileMap;
using UnityEngine;
using UnityEngine.UI;

public class TextItem : MonoBehaviour
{
	[SerializeField]
	private RectTransform rect;
	[HideInInspector]
	public Vector3 hitPos;
	[SerializeField]
	private Image currencyImg;
	[SerializeField]
	private Text currencyVaule;
	[SerializeField]
	private Animation ani;
	[HideInInspector]
	public float width;
	[HideInInspector]
	public float Height;
	[SerializeField]
	private Sprite dollar;
	[SerializeField]
	private Sprite diamond;
	[HideInInspector]
	public Camera mCamera;

	public void SetItemInfo(Currency currency)
	{
	}

	public void PalyFloatAni(Global.CurrencyType type)
	{
	}
}
