/*
 * Shows one buff item in the UI. InitData sets the icon from Resources, the level badge and an
 * optional pop-in, and a click opens the item's tip through ItemTipsController, which is handed
 * this controller.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemBuffController : MonoBehaviour
{
	public Image itemIcon;
	public GameObject level1;
	public GameObject level2;
	public Button itemBtn;
	// Whether this buff's tip is showing (cleared when the tip closes).
	public bool isShowTips;
	private int mItemId;
	private Vector3 mTipsOffset_v;
	private Vector3 mTipsOffset_h;
	private void Awake()
	{
		mTipsOffset_v = new Vector3(0f, 1f, 0f);
		mTipsOffset_h = new Vector3(1f, 0f, 0f);
		itemBtn.onClick.AddListener(OnClickBtn);
	}

	// Shows the item's tip beside the buff, once at a time.
	private void OnClickBtn()
	{
		if (isShowTips)
		{
			return;
		}
		isShowTips = true;
		// Landscape screens (width greater than height) place the tip one unit right, and portrait
		// ones one unit above, in the parent's local space.
		Vector3 offset = Screen.width > Screen.height ? mTipsOffset_h : mTipsOffset_v;
		ItemTipsController.ShowItemTips(mItemId, transform.parent, transform.localPosition + offset, this);
	}

	public void InitData(int itemId, string icon, int level, bool showEffect)
	{
		mItemId = itemId;
		itemIcon.sprite = Resources.Load<Sprite>(icon);
		// Only levels 1 and 2 have a badge; any other level hides both.
		level1.SetActive(level == 1);
		level2.SetActive(level == 2);
		if (showEffect)
		{
			// The item starts 30% larger and shrinks back to normal size over 0.3 seconds.
			transform.localScale = Vector3.one * 1.3f;
			LeanTween.scale(gameObject, Vector3.one, 0.3f);
		}
	}
}
