using System.Collections.Generic;
using AW.General;
using AW.Game.Mediator;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public class DungonWeaponPanel : MonoBehaviour
{
	public GameObject goPos;

	public Transform mTransContent;

	public GameObject goItem;
	
	/// <summary>
	/// Created with the panel, so the list is never null before OnInitData runs.
	/// </summary>
	private List<DungonWeaponItem> rewardItems = new List<DungonWeaponItem>();
	
	/// <summary>
	/// Starts null, so nothing is selected when the panel first opens.
	/// </summary>
	private DungonWeaponItem curSelectItem;

	private float goItemWidth = 290.83f;

	private float offsetX = -18.7f;

	public Button btnGet;

	public Button btnClose;

	private int mCellIndex;

	private float ratio = 1.5f;

	private float heightY = 270f;

	/// <summary>
	/// Negative spacing brings neighbouring cells 20 units closer than their 265 width.
	/// </summary>
	private float spacingX = -20f;

	private float itemWidth = 265f;

	private float spacingY = 20f;

	/// <summary>
	/// Four items per row; five weapons take two rows.
	/// </summary>
	private int columnCount = 4;

	public void OnInitData(int cellIndex)
	{
	}

	public void OnSelectWeapon(DungonWeaponItem item)
	{
	}

	private void OnClose()
	{
	}

	private void OnClickGet()
	{
	}

	private void InitPos(int count)
	{
	}
}
