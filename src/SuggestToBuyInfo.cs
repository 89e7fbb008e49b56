using System.Collections.Generic;
using quarolio;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Post-match offer to buy one weapon, priced in cash or diamonds, with the currency sprite
/// matching the price type.
/// </summary>
public class SuggestToBuyInfo : MonoBehaviour
{
	private int weaponID;

	/// <summary>
	/// Weapon ids are kept in two lists, one per currency, rather than one mixed list.
	/// </summary>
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
	}

	public void ExhibitionPurchasable()
	{
	}

	private void SetWeaponInfo(int weaponID)
	{
	}

	private List<int> OrderByValue(Dictionary<int, int> dic)
	{
		return default;
	}

	private void OnClickPurchaseWeapon()
	{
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
