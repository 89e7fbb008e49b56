/*
 * Shows the first weapons of the dungeon shop as cards and lets the player take one for a gun
 * factory cell. OnInitData must run first: it keeps the cell index, builds and places the cards,
 * and wires both buttons. A card's click calls OnSelectWeapon, which keeps at most one card
 * highlighted. Get and close both destroy the panel, but only get finishes the cell and broadcasts
 * a refresh.
 */
using System.Collections.Generic;
using System.Linq;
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
	
	private List<DungonWeaponItem> rewardItems = new List<DungonWeaponItem>();
	
	private DungonWeaponItem curSelectItem;

	private float goItemWidth = 290.83f;

	private float offsetX = -18.7f;

	public Button btnGet;

	public Button btnClose;

	private int mCellIndex;

	private float ratio = 1.5f;

	private float heightY = 270f;

	private float spacingX = -20f;

	private float itemWidth = 265f;

	private float spacingY = 20f;

	private int columnCount = 4;

	// The gun factory offers the first weapons of the dungeon shop, one to take.
	public void OnInitData(int cellIndex)
	{
		mCellIndex = cellIndex;
		BlackShopManager.InitShopWeapon();
		foreach (int weaponID in BlackShopManager.BlackShopWeaponDic.Keys.Take(DungonManager.DungonGunFactoryShowCount))
		{
			DungonWeaponItem item = Instantiate(goItem, mTransContent).GetComponent<DungonWeaponItem>();
			item.dungonWeaponPanel = this;
			item.InitData(GameTools.GetWeaponDefine(weaponID));
			rewardItems.Add(item);
		}
		InitPos(rewardItems.Count);
		btnGet.onClick.AddListener(OnClickGet);
		btnClose.onClick.AddListener(OnClose);
	}

	public void OnSelectWeapon(DungonWeaponItem item)
	{
		if (curSelectItem != null)
		{
			curSelectItem.SelectWeapon(false);
		}
		curSelectItem = item;
		item.SelectWeapon(true);
	}

	private void OnClose()
	{
		Destroy(gameObject);
	}

	// Takes the selected weapon: the gun factory cell is passed.
	private void OnClickGet()
	{
		// Get does nothing until a card is chosen, so the panel stays open.
		if (curSelectItem == null)
		{
			return;
		}
		// The stand index is read before the cell is finished and is sent with the refresh
		// broadcast.
		int standInfoID = DungonLevelManager.Instance.GetStandIndex();
		DungonManager.Instance.FinishGunFactoryCell(curSelectItem.weaponID, mCellIndex);
		ListenerExtension.Broadcast(LevelChengeEvent.ON_REFRESH_DUNGON_CELL, mCellIndex, standInfoID);
		Destroy(gameObject);
	}

	// Lays the items out in rows of columnCount, each row under the one before.
	private void InitPos(int count)
	{
		for (int i = 0; i < count; i++)
		{
			RectTransform rect = rewardItems[i].GetComponent<RectTransform>();
			// Integer division gives the row. For example, with i = 5 the column is 1 and the row
			// is 1, so x = -18.7 + 1 * 245 = 226.3 and y = -1 * 290 = -290.
			rect.anchoredPosition = new Vector2(offsetX + (i % columnCount) * (itemWidth + spacingX), -(i / columnCount) * (heightY + spacingY));
		}
	}
}
