using System;
using System.Collections.Generic;
using quarolio;
using UnityEngine;

// The lucky draw's weapon settings: the weapon table's rows with their draw values, how each weapon
// is sold (gift and event weapons are limited) and which weapons unlock by watching ads in the shop.
public class Configs
{
	// The PlayerPrefs key that remembers where a rewarded ad was asked from.
	public const string FROM_LABLE = "ad_from_lable";

	private static Configs instance;

	private readonly Dictionary<int, Global.WeaponBuyType> buyTypes = new Dictionary<int, Global.WeaponBuyType>();

	public static Configs GetInstance()
	{
		if (instance == null)
		{
			instance = new Configs();
			instance.Load();
		}
		return instance;
	}

	// Rows "id,buyType,adRewardLow,adRewardHi,text" after a header line.
	private void Load()
	{
		string[] lines = Resources.Load<TextAsset>("Config/AdRewardWeapons").text.Split('\n');
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Trim().Split(',');
			WeaponDefine weapon = cells.Length < 5 ? null : GetWeapon(int.Parse(cells[0]));
			if (weapon == null)
			{
				continue;
			}
			buyTypes[weapon.id] = (Global.WeaponBuyType)Enum.Parse(typeof(Global.WeaponBuyType), cells[1]);
			weapon.AdRewardLow = int.Parse(cells[2]);
			weapon.AdRewardHi = int.Parse(cells[3]);
			weapon.WeaponText = cells[4].Length == 0 ? null : cells[4];
		}
	}

	public WeaponDefine GetWeapon(int weaponId)
	{
		return DBManager.Instance.Tables.GetWeaponByid(weaponId);
	}

	public bool IsLimitedWeapon(Global.WeaponBuyType type, int weaponId)
	{
		Global.WeaponBuyType buyType;
		return buyTypes.TryGetValue(weaponId, out buyType) && buyType == type;
	}

	// Weapons the shop unlocks for rewarded ads rather than for money.
	public bool IsShopUnlock(int weaponId)
	{
		WeaponDefine weapon = GetWeapon(weaponId);
		return weapon != null && weapon.currentcyType == (int)Global.CurrencyType.RewardAdView;
	}
}
