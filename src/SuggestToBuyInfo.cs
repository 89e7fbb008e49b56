/*
 * Offers the player one locked weapon to buy. Start wires the button and builds the offer.
 * ExhibitionPurchasable sorts locked weapons by currency and stores the chosen weapon id and
 * currency type. The click handler then reads that same pair to charge the player and unlock the
 * weapon. So ExhibitionPurchasable must run before any click, or weaponID stays 0 and type keeps
 * its default.
 */
using System.Collections.Generic;
using quarolio;
using UnityEngine;
using UnityEngine.UI;

public class SuggestToBuyInfo : MonoBehaviour
{
	private int weaponID;

	private List<int> weaponIdDollar;

	private List<int> weaponIdDiamond;

	[SerializeField]
	private Image weaponImg;

	[SerializeField]
	private Image currency;

	[SerializeField]
	private Sprite dollar;

	[SerializeField]
	private Sprite diamond;

	private Global.CurrencyType type;

	[SerializeField]
	private Button btn;

	[SerializeField]
	private Text price;

	[SerializeField]
	private WinOrLosePanel winOrLose;

	private string path;

	private void Start()
	{
		btn.onClick.AddListener(OnClickPurchaseWeapon);
		ExhibitionPurchasable();
	}

	// Offers a weapon the player lacks: the first sold for dollars, else the first for diamonds.
	public void ExhibitionPurchasable()
	{
		weaponIdDollar = new List<int>();
		weaponIdDiamond = new List<int>();
		foreach (WeaponDefine weapon in Singleton<WeaponCenter>.Instance.weaponList)
		{
			if (!Singleton<WeaponCenter>.Instance.GetWeaponUnlock(weapon))
			{
				if (weapon.currentcyType == (int)Global.CurrencyType.Dollar)
				{
					weaponIdDollar.Add(weapon.id);
				}
				else if (weapon.currentcyType == (int)Global.CurrencyType.Diamond)
				{
					weaponIdDiamond.Add(weapon.id);
				}
			}
		}
		// Type and list are picked together so the icon and the deduction match. For example, with
		// no dollar weapons and diamond ids [4, 9], type is Diamond and weapon 4 is offered. With
		// both lists empty, the type falls to Diamond, but the panel is hidden.
		type = weaponIdDollar.Count > 0 ? Global.CurrencyType.Dollar : Global.CurrencyType.Diamond;
		List<int> offered = weaponIdDollar.Count > 0 ? weaponIdDollar : weaponIdDiamond;
		gameObject.SetActive(offered.Count > 0);
		if (offered.Count > 0)
		{
			SetWeaponInfo(offered[0]);
		}
	}

	private void SetWeaponInfo(int weaponID)
	{
		this.weaponID = weaponID;
		WeaponDefine weapon = Singleton<WeaponCenter>.Instance.weaponDic[weaponID];
		// The sprite path is built from the id, so weapon 7 loads "WeaponDefine/7".
		weaponImg.sprite = Resources.Load<Sprite>("WeaponDefine/" + weaponID);
		currency.sprite = type == Global.CurrencyType.Dollar ? dollar : diamond;
		price.text = weapon.price.ToString();
	}

	private List<int> OrderByValue(Dictionary<int, int> dic)
	{
		return default;
	}

	// Bought in the offer's currency; too small a balance buys nothing.
	private void OnClickPurchaseWeapon()
	{
		WeaponDefine weapon = Singleton<WeaponCenter>.Instance.weaponDic[weaponID];
		quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
		// The balance test uses strict less-than. A balance of 500 buys a weapon priced 500 and
		// leaves 0.
		if (type == Global.CurrencyType.Dollar ? player.Dollars < weapon.price : player.Diamonds < weapon.price)
		{
			return;
		}
		if (type == Global.CurrencyType.Dollar)
		{
			player.Dollars -= weapon.price;
		}
		else
		{
			player.Diamonds -= weapon.price;
		}
		// Unlocking comes after the deduction. A later ExhibitionPurchasable then skips this
		// weapon and offers the next locked one.
		Singleton<WeaponCenter>.Instance.UnlockWeapon(weaponID);
		gameObject.SetActive(false);
	}

	private Sprite LoadSprite(string name, string path)
	{
		return default;
	}

	public void OnPurchaseSuccess(WeaponDefine currWeapon)
	{
	}

	private void OnDestroy()
	{
	}
}
