/*
 * Shows one weapon as an item of the backpack panel and lets the player pick it, buy it, get it
 * through an ad or put it in use. SetWeapon fills weaponItem, weaponId and weaponType, finds the
 * parent BackpackPanelMgr, builds the model and calls InitializeData. InitializeData sets the
 * grade sprite and the icon, and chooses which of the equip, buy and ad parts show. Every handler
 * reads those fields, so SetWeapon must run before any button is clicked. Equipping walks the
 * panel's itemDic so that, among the items of one weapon type, just this one is marked current.
 */
using static Global;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using quarolio;

[Token(Token = "0x2000181")]
public class BackpackItemUI : MonoBehaviour
{
	/// <summary>
	/// Listeners are added and never removed, so each button gets one handler per Awake. Both the
	/// ByAd and RandomAd buttons lead into the same ad flow.
	/// </summary>
	[Token(Token = "0x6000C6B")]
	[Address(RVA = "0x986C48", Offset = "0x986C48", VA = "0x986C48")]
	private void Awake()
	{
		btn_Select.onClick.AddListener(OnSelectWeapon);
		btn_Equip.onClick.AddListener(OnEquip);
		btn_Purchase.onClick.AddListener(OnPurchase);
		btn_ByAd.onClick.AddListener(OnClickByAd);
		btn_RnadomAd.onClick.AddListener(OnClickRandomAd);
	}

	[Token(Token = "0x6000C6C")]
	[Address(RVA = "0x986EE0", Offset = "0x986EE0", VA = "0x986EE0")]
	// Shows the weapon's grade, icon and state.
	public void InitializeData()
	{
		// The grade's int value names the sprite; a grade whose value is 2 loads "UI/2".
		SetWeaponLevel((WeaponGrade)weaponItem.grade);
		SetWeaponIcon();
		InitState();
	}

	[Token(Token = "0x6000C6D")]
	[Address(RVA = "0x986FD8", Offset = "0x986FD8", VA = "0x986FD8")]
	private void SetWeaponLevel(WeaponGrade weaponGrade)
	{
		// Resources.Load returns null when no sprite is found at the path, which leaves the Image
		// without a sprite.
		weaponLevel.sprite = Resources.Load<Sprite>("UI/" + (int)weaponGrade);
	}

	[Token(Token = "0x6000C6E")]
	[Address(RVA = "0x9871F4", Offset = "0x9871F4", VA = "0x9871F4")]
	private void SetWeaponIcon()
	{
		// The icon path is keyed by id, so weaponId 105 loads "WeaponDefine/105".
		weaponIcon.sprite = Resources.Load<Sprite>("WeaponDefine/" + weaponId);
	}

	[Token(Token = "0x6000C6F")]
	[Address(RVA = "0x987350", Offset = "0x987350", VA = "0x987350")]
	// A weapon had can be put in use (its mark shows while it is); one not had is bought with
	// coins, or with an ad when that is its price.
	private void InitState()
	{
		bool had = Singleton<WeaponCenter>.Instance.GetWeaponUnlock(weaponItem);
		bool byAd = weaponItem.currentcyType == (int)CurrencyType.RewardAdView;
		go_Equip.SetActive(had);
		// The three parts never show together. A weapon the player has shows only equip; one they
		// lack shows buy or ad, by its currency. For example, had false and byAd true shows only
		// go_ByAd.
		go_Puechase.SetActive(!had && !byAd);
		go_ByAd.SetActive(!had && byAd);
		// The mark compares ids with the default weapon that WeaponCenter holds for this item's
		// type.
		equipLogo.SetActive(Singleton<WeaponCenter>.Instance.defaultWeapon[weaponType].id == weaponId);
	}

	[Token(Token = "0x6000C70")]
	[Address(RVA = "0x987AA8", Offset = "0x987AA8", VA = "0x987AA8")]
	public void CheckCompoundState()
	{
	}

	[Token(Token = "0x6000C71")]
	[Address(RVA = "0x987BC8", Offset = "0x987BC8", VA = "0x987BC8")]
	private void OnSelect(GameObject go)
	{
	}

	[Token(Token = "0x6000C72")]
	[Address(RVA = "0x987CE8", Offset = "0x987CE8", VA = "0x987CE8")]
	private void SetActiveFalse(GameObject go)
	{
	}

	[Token(Token = "0x6000C73")]
	[Address(RVA = "0x987A20", Offset = "0x987A20", VA = "0x987A20")]
	private void SetFalse()
	{
	}

	[Token(Token = "0x6000C74")]
	[Address(RVA = "0x987D44", Offset = "0x987D44", VA = "0x987D44")]
	public void ResetPreItem()
	{
	}

	[Token(Token = "0x6000C75")]
	[Address(RVA = "0x987E00", Offset = "0x987E00", VA = "0x987E00")]
	public void ResetClickState()
	{
	}

	[Token(Token = "0x6000C76")]
	[Address(RVA = "0x987F0C", Offset = "0x987F0C", VA = "0x987F0C")]
	public void OnSelectWeapon()
	{
		// btnCallBack is called without a null check, so it must be set before the first click.
		btnCallBack(weaponId.ToString());
	}

	[Token(Token = "0x6000C77")]
	[Address(RVA = "0x9887FC", Offset = "0x9887FC", VA = "0x9887FC")]
	// The weapon is got by watching an ad.
	private void OnClickByAd()
	{
		// Only a true result goes on to OnPlayAdComplete; on false the item stays as it was.
		AppInit.Instance.mAppsFlyer.PlayVideo(VideoType.VideoSmall, watched =>
		{
			if (watched)
			{
				OnPlayAdComplete();
			}
		});
	}

	[Token(Token = "0x6000C78")]
	[Address(RVA = "0x988AE0", Offset = "0x988AE0", VA = "0x988AE0")]
	private void OnEquip()
	{
		// Only a weapon the player has (now, bought since the item was made too) can be put in use;
		// it becomes its type's current item.
		isUnlock = Singleton<WeaponCenter>.Instance.GetWeaponUnlock(weaponItem);
		if (!isUnlock)
		{
			return;
		}
		Singleton<WeaponCenter>.Instance.SetDefaultWeapon(weaponItem);
		// Every item of the same type is reset, so one item per type ends up current and marked.
		// Items of other types keep their state.
		foreach (BackpackItemUI item in backpackPanel.itemDic.Values)
		{
			if (item.weaponType == weaponType)
			{
				item.isCurrent = item == this;
				item.equipLogo.SetActive(item.isCurrent);
			}
		}
		// The panel's current item and its per-type current item are updated after the marks, and
		// then the panel shows this weapon's properties.
		backpackPanel.curItemUI = this;
		backpackPanel.curItemUiDic[weaponType] = this;
		backpackPanel.SetCurWeaponProperty(this);
	}

	[Token(Token = "0x6000C79")]
	[Address(RVA = "0x988D58", Offset = "0x988D58", VA = "0x988D58")]
	private void OnPurchase()
	{
		// The panel does the buying. The state is then read afresh from WeaponCenter, so a
		// purchase that leaves the weapon not had keeps the buy part showing.
		backpackPanel.OnPurchase(weaponItem);
		// Bought, the item offers its equip part in place of its buy part.
		InitState();
	}

	[Token(Token = "0x6000C7A")]
	[Address(RVA = "0x988F58", Offset = "0x988F58", VA = "0x988F58")]
	private void OnClickRandomAd()
	{
		// Uses the same ad flow and reward as the ByAd button.
		OnClickByAd();
	}

	[Token(Token = "0x6000C7B")]
	[Address(RVA = "0x9891A0", Offset = "0x9891A0", VA = "0x9891A0")]
	private void OnPlayAdComplete()
	{
		OnReceiveWeapon();
	}

	[Token(Token = "0x6000C7C")]
	[Address(RVA = "0x988404", Offset = "0x988404", VA = "0x988404")]
	private void CheckCurFragment(WeaponDefine mWeapon)
	{
	}

	[Token(Token = "0x6000C7D")]
	[Address(RVA = "0x989390", Offset = "0x989390", VA = "0x989390")]
	public void OnPurchaseAndEquip()
	{
	}

	[Token(Token = "0x6000C7E")]
	[Address(RVA = "0x989450", Offset = "0x989450", VA = "0x989450")]
	// The backpack gives this weapon as its ad reward.
	public void OnReceiveWeapon()
	{
		// The weapon is handed to the panel in adWeapon before the panel's reward call.
		backpackPanel.adWeapon = weaponItem;
		backpackPanel.OnAdRewardClick();
	}

	/// <summary>
	/// Copied from weaponItem.id by SetWeapon; it is used for the icon path, the equip mark and the
	/// pick callback.
	/// </summary>
	[HideInInspector]
	[Token(Token = "0x4000D40")]
	[FieldOffset(Offset = "0x18")]
	public int weaponId;

	/// <summary>
	/// Found with GetComponentInParent in SetWeapon, so the item must sit under a BackpackPanelMgr
	/// for the handlers to reach a panel.
	/// </summary>
	[Token(Token = "0x4000D41")]
	[FieldOffset(Offset = "0x20")]
	[HideInInspector]
	public BackpackPanelMgr backpackPanel;

	/// <summary>
	/// Groups items for equipping, so only items of the same type clear one another's marks.
	/// </summary>
	[HideInInspector]
	[Token(Token = "0x4000D42")]
	[FieldOffset(Offset = "0x28")]
	public WeaponType weaponType;

	[FieldOffset(Offset = "0x30")]
	[Token(Token = "0x4000D43")]
	[SerializeField]
	private Image weaponIcon;

	[Token(Token = "0x4000D44")]
	[FieldOffset(Offset = "0x38")]
	public Image weaponLevel;

	/// <summary>
	/// Setting this alone, directly or through weaponInfo, leaves weaponId, weaponType and the view
	/// unchanged; SetWeapon updates all of them.
	/// </summary>
	[Token(Token = "0x4000D45")]
	[FieldOffset(Offset = "0x40")]
	[HideInInspector]
	public WeaponDefine weaponItem;

	[Token(Token = "0x4000D46")]
	[FieldOffset(Offset = "0x48")]
	[SerializeField]
	private GameObject collecting;

	[FieldOffset(Offset = "0x50")]
	[Token(Token = "0x4000D47")]
	[SerializeField]
	private GameObject AdColleting;

	[FieldOffset(Offset = "0x58")]
	[SerializeField]
	[Token(Token = "0x4000D48")]
	private GameObject collected;

	[FieldOffset(Offset = "0x60")]
	[Token(Token = "0x4000D49")]
	[SerializeField]
	private GameObject acquired;

	[Token(Token = "0x4000D4A")]
	[FieldOffset(Offset = "0x68")]
	[SerializeField]
	private Text text_collecting;

	[FieldOffset(Offset = "0x70")]
	[Token(Token = "0x4000D4B")]
	[SerializeField]
	private Text text_collected;

	[Token(Token = "0x4000D4C")]
	[FieldOffset(Offset = "0x78")]
	[SerializeField]
	private Text text_weaponName;

	/// <summary>
	/// Besides this item's own InitState, other items of the same type toggle this in OnEquip.
	/// </summary>
	[Token(Token = "0x4000D4D")]
	[FieldOffset(Offset = "0x80")]
	public GameObject equipLogo;

	[Token(Token = "0x4000D4E")]
	[FieldOffset(Offset = "0x88")]
	[SerializeField]
	private GameObject common_notGain;

	[FieldOffset(Offset = "0x90")]
	[SerializeField]
	[Token(Token = "0x4000D4F")]
	private GameObject common_gain;

	[FieldOffset(Offset = "0x98")]
	[SerializeField]
	[Token(Token = "0x4000D50")]
	private GameObject select_notGain;

	[FieldOffset(Offset = "0xA0")]
	[Token(Token = "0x4000D51")]
	[SerializeField]
	private GameObject select_gain;

	[FieldOffset(Offset = "0xA8")]
	[SerializeField]
	[Token(Token = "0x4000D52")]
	private Button btn_Select;

	[FieldOffset(Offset = "0xB0")]
	[Token(Token = "0x4000D53")]
	private GameObject curSelectBg;

	[FieldOffset(Offset = "0xB8")]
	[SerializeField]
	[Token(Token = "0x4000D54")]
	private GameObject go_Equip;

	[FieldOffset(Offset = "0xC0")]
	[Token(Token = "0x4000D55")]
	[SerializeField]
	private GameObject go_Puechase;

	[Token(Token = "0x4000D56")]
	[FieldOffset(Offset = "0xC8")]
	[SerializeField]
	private GameObject go_ByAd;

	[FieldOffset(Offset = "0xD0")]
	[SerializeField]
	[Token(Token = "0x4000D57")]
	private GameObject go_RandomAd;

	[Token(Token = "0x4000D58")]
	[FieldOffset(Offset = "0xD8")]
	[SerializeField]
	private Text price;

	/// <summary>
	/// Exposed read-only as useWeaponBtn.
	/// </summary>
	[Token(Token = "0x4000D59")]
	[FieldOffset(Offset = "0xE0")]
	[SerializeField]
	private Button btn_Equip;

	[FieldOffset(Offset = "0xE8")]
	[SerializeField]
	[Token(Token = "0x4000D5A")]
	private Button btn_Purchase;

	[Token(Token = "0x4000D5B")]
	[FieldOffset(Offset = "0xF0")]
	[SerializeField]
	private Button btn_ByAd;

	[FieldOffset(Offset = "0xF8")]
	[Token(Token = "0x4000D5C")]
	[SerializeField]
	private Button btn_RnadomAd;

	[Token(Token = "0x4000D5D")]
	[FieldOffset(Offset = "0x100")]
	[SerializeField]
	private Slider collectingSlider;

	[Token(Token = "0x4000D5E")]
	[FieldOffset(Offset = "0x108")]
	[SerializeField]
	private Text weaponName;

	[Token(Token = "0x4000D5F")]
	[FieldOffset(Offset = "0x110")]
	public GameObject go_randomAd;

	[FieldOffset(Offset = "0x118")]
	[Token(Token = "0x4000D60")]
	public GameObject btn_lock;

	[FieldOffset(Offset = "0x120")]
	[Token(Token = "0x4000D61")]
	public GameObject btn_unlock;

	[FieldOffset(Offset = "0x128")]
	[Token(Token = "0x4000D62")]
	public GameObject redPoint;

	[Token(Token = "0x4000D63")]
	[FieldOffset(Offset = "0x130")]
	public GameObject equip_EN;

	[Token(Token = "0x4000D64")]
	[FieldOffset(Offset = "0x138")]
	public GameObject equip_CN;

	[FieldOffset(Offset = "0x140")]
	[Token(Token = "0x4000D65")]
	public Text fragmentCount;

	[FieldOffset(Offset = "0x148")]
	[Token(Token = "0x4000D66")]
	public GameObject loading;

	[Token(Token = "0x4000D67")]
	[FieldOffset(Offset = "0x150")]
	public GameObject watchVideo;

	// The weapon shown (weaponItem), whether it is its type's weapon in use and whether the player has it.
	public WeaponDefine weaponInfo
	{
		get { return weaponItem; }
		set { weaponItem = value; }
	}

	/// <summary>
	/// Set only by OnEquip, so before any equip every item reads false, even the item whose weapon
	/// is its type's default.
	/// </summary>
	[HideInInspector]
	public bool isCurrent;

	/// <summary>
	/// Refreshed only in OnEquip and OnBtnClick; InitState reads the unlock state without storing
	/// it here.
	/// </summary>
	[HideInInspector]
	public bool isUnlock;

	// Told the weapon id (as text) when the item is picked.
	public System.Action<string> btnCallBack;

	/// <summary>
	/// Holds the instance made by CreateModel, parented to this item.
	/// </summary>
	[HideInInspector]
	public GameObject WeaponModel;

	public Button useWeaponBtn
	{
		get { return btn_Equip; }
	}

	// Shows the weapon on the item, which belongs to the backpack panel it was made under.
	public void SetWeapon(WeaponDefine weapon)
	{
		// The fields are filled before InitializeData, which reads weaponItem, weaponId and
		// weaponType.
		weaponItem = weapon;
		weaponId = weapon.id;
		weaponType = weapon.type;
		// The search starts at this object itself and then goes up through its parents.
		backpackPanel = GetComponentInParent<BackpackPanelMgr>();
		text_weaponName.text = weapon.name;
		price.text = weapon.price.ToString();
		CreateModel(weapon.id);
		InitializeData();
	}

	// Makes the weapon's model anew on the item.
	public void CreateModel(int id)
	{
		// Destroying the old model first keeps one model per item when SetWeapon runs again for
		// another weapon.
		if (WeaponModel != null)
		{
			Destroy(WeaponModel);
		}
		// The srcName of the weaponDic entry names the prefab, so srcName "sword" loads
		// "weapon/sword". A missing prefab gives null, and Instantiate throws on null.
		WeaponModel = Instantiate(Resources.Load<GameObject>("weapon/" + Singleton<WeaponCenter>.Instance.weaponDic[id].srcName), transform);
	}

	public void StopPoint()
	{
		redPoint.SetActive(false);
	}

	// Picks the item again once what the player has changed (bought, given).
	public void OnBtnClick()
	{
		// isUnlock is refreshed first so that it holds the latest state when the pick is reported.
		isUnlock = Singleton<WeaponCenter>.Instance.GetWeaponUnlock(weaponItem);
		OnSelectWeapon();
	}
}
