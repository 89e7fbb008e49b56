using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ItemBuffController : MonoBehaviour
{
	public Image itemIcon;
	/// <summary>
	/// Objects for the level 1 and level 2 displays.
	/// </summary>
	public GameObject level1;
	public GameObject level2;
	public Button itemBtn;
	private int mItemId;
	/// <summary>
	/// Separate tip offsets for vertical and horizontal layouts.
	/// </summary>
	private Vector3 mTipsOffset_v;
	private Vector3 mTipsOffset_h;
	private void Awake() {}

	private void OnClickBtn()
	{
	}

	public void InitData(int itemId, string icon, int level, bool showEffect)
	{
	}
}
