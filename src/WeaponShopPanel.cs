/*
 * Runs a weapon shop screen. On start it links the child purchase and tip panels and lets the type
 * manager open the chosen weapon type. Picking a weapon through OnModelDisplay sets currWeapon and
 * price, and the single equip/buy button then acts on them. An owned weapon becomes the equipped
 * item for its type. Otherwise the player pays in the weapon's currency or watches a rewarded
 * video, and a completed purchase unlocks it in WeaponCenter, marks mWeapon as owned and opens the
 * success panel.
 */
using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WeaponShopPanel : MonoBehaviour
{
	private void Start()
	{
		// Start runs once, before the first frame, so listeners are added a single time even if
		// the panel is hidden and shown again.
		Init();
	}

	// Finds the shop's purchase panel and coin tip, wires the buy/equip button and opens on the
	// weapon type chosen.
	private void Init()
	{
		// Passing true includes inactive children, so the hidden success and tip panels are still
		// found.
		purchaseSuss = GetComponentInChildren<PurchaseSuccess>(true);
		purchaseSuss.shopPanel = this;
		// Only the GameObject is kept; OnClickPurchase fetches its PurchaseTip again when the
		// balance is short.
		NoEnoughCoin = GetComponentInChildren<PurchaseTip>(true).gameObject;
		// Holds at most one item per weapon type, filled as weapons get equipped.
		currEquiped = new Dictionary<Global.WeaponType, WeaponItemUI>();
		equip_purchase.onClick.AddListener(OnClikEquipOrPurchase);
		btn_Back.onClick.AddListener(OnClickBack);
		// The back reference is set before WeaponShopInit, so the manager already holds the panel
		// when it opens the type.
		typeManager.shopPanel = this;
		typeManager.WeaponShopInit(weaponType);
	}

	public void WeaponPropertiesSet(WeaponItemUI mWeapon, quarolio.WeaponDefine currWeaponInfo)
	{
	}

	private string SetUnlockCondition(int level, int weaponID)
	{
		return null;
	}

	// The weapon's name and its properties graded 0-10, as the backpack shows them.
	private void ShowWeaponInfo(quarolio.WeaponDefine mWeapon)
	{
		quarolio.WeaponParameter parameter = mWeapon.weaponParameter;
		currChioseWeapon.text = mWeapon.name;
		// Each grade comes from GameConst.GetAttributeGrade with that property's own minimum and
		// interval; the helpers below only pick the pair.
		prepareSpeedRatioText.text = GetPrepareSpeedRatio(parameter.PrepareSpeed).ToString();
		bulletSpeedRatioText.text = GetBulletSpeedRatio(parameter.BulletSpeed).ToString();
		magnificationRatioText.text = GetScopeFOVRatio(parameter.Scope).ToString();
		cartridgeCapacityTxt.text = GetCartridgeCapacity(parameter.BulletCapacity).ToString();
		attackRangeTxt.text = GetAttackRange(parameter.AttackRange).ToString();
	}


	private int GetPrepareSpeedRatio(float speed)
	{
		return GameConst.GetAttributeGrade(speed, GameConst.WEAPON_ATTRIBUTES_SPEED_MIN, GameConst.WEAPON_ATTRIBUTES_SPEED_INTERVAL);
	}

	private int GetBulletSpeedRatio(int speed)
	{
		return GameConst.GetAttributeGrade(speed, GameConst.WEAPON_ATTRIBUTES_BULLET_MIN, GameConst.WEAPON_ATTRIBUTES_BULLET_INTERVAL);
	}

	private int GetScopeFOVRatio(int fov)
	{
		return GameConst.GetAttributeGrade(fov, GameConst.WEAPON_ATTRIBUTES_FOV_MIN, GameConst.WEAPON_ATTRIBUTES_FOV_INTERVAL);
	}

	private int GetAttackRange(float range)
	{
		return GameConst.GetAttributeGrade(range, GameConst.WEAPON_ATTRIBUTES_RANGE_MIN, GameConst.WEAPON_ATTRIBUTES_RANGE_INTERVAL);
	}

	private int GetCartridgeCapacity(int Capacity)
	{
		return GameConst.GetAttributeGrade(Capacity, GameConst.WEAPON_ATTRIBUTES_CAPACITY_MIN, GameConst.WEAPON_ATTRIBUTES_CAPACITY_INTERVAL);
	}

	private void SetPropertyVaule(float vaule, Transform mTrans)
	{
	}

	// Leaves the shop.
	private void OnClickBack()
	{
		// Deactivating only hides the panel, so the equipped-item map and chosen weapon remain for
		// the next time it is shown.
		gameObject.SetActive(false);
	}

	private void ReloadMap()
	{
		
	}

	private void OnClickTip()
	{
		
	}

	private void OnAdRewardClick()
	{
		
	}

	public void OnClikEquipOrPurchase()
	{
		// The click sound plays before the action, whether the equip or purchase then succeeds or
		// not.
		S_AudioCenter.m_Instance.Play("Sfx_UIClick", AudioID.Ui, true, false, default(Vector3));
		OnEquipOrPurchase();
	}

	public void OnClikEquipOrPurchaseTest()
	{
	}

	private void RefreshRewardInfo()
	{
		
	}

	// Paid from the balance of the currency: too small a balance shows the tip and changes
	// nothing. A weapon given for an ad is got by watching it.
	public void OnClickPurchase(Global.CurrencyType currencyType)
	{
		// Balances are changed directly on this player object.
		quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
		switch (currencyType)
		{
			case Global.CurrencyType.Coin:
				// The test is >=, so an exact balance is enough: with 100 coins and price 100,
				// Coins becomes 0 and the purchase completes.
				if (player.Coins >= price)
				{
					player.Coins -= price;
					// No coin text is passed, so the coin balance is not redrawn here.
					PurchaseComplete(player.Coins, null, false);
					return;
				}
				// A short balance breaks out of the switch and falls through to the tip below.
				break;
			case Global.CurrencyType.Dollar:
				if (player.Dollars >= price)
				{
					player.Dollars -= price;
					PurchaseComplete(player.Dollars, dollarTxt, true);
					return;
				}
				break;
			case Global.CurrencyType.Diamond:
				if (player.Diamonds >= price)
				{
					player.Diamonds -= price;
					PurchaseComplete(player.Diamonds, diamondTxt, false);
					return;
				}
				break;
			// Any currency value other than the three above takes the ad path, and the price is
			// not checked.
			default:
				PlayRewardAd();
				return;
		}
		NoEnoughCoin.GetComponent<PurchaseTip>().OnCoinInsufficient(currencyType);
	}

	private void PlayRewardAd()
	{
		// Only a callback with true completes the purchase; otherwise nothing changes.
		AppInit.Instance.mAppsFlyer.PlayVideo(VideoType.VideoSmall, watched =>
		{
			if (watched)
			{
				// The 0 is never shown because the text is null.
				PurchaseComplete(0, null, false);
			}
		});
	}

	private void OnDestroy()
	{
	}

	private void OnAdCooling(float coolingTime)
	{
		
	}

	// The weapon is the player's (saved with the balance left, which txt shows when the panel shows
	// that currency), and the purchase panel shows it.
	private void PurchaseComplete(int currency, Text txt, bool isDollar)
	{
		if (txt != null)
		{
			txt.text = currency.ToString();
		}
		Singleton<WeaponCenter>.Instance.UnlockWeapon(currWeapon.id);
		mWeapon.isOwend = true;
		goPurchase.SetActive(false);
		// Only dollar purchases get their own event; coin, diamond and ad purchases share one.
		Tracking.Track(isDollar ? "shop_dollar_BuyWeapon" : "shop_BuyWeapon");
		purchaseSuss.OnShow(currWeapon);
	}

	// A weapon the player has is put in use (its type's equipped item); another is bought in its
	// currency.
	public void OnEquipOrPurchase()
	{
		// Ownership in WeaponCenter decides between equipping and buying.
		if (!Singleton<WeaponCenter>.Instance.GetWeaponUnlock(currWeapon))
		{
			OnClickPurchase((Global.CurrencyType)currWeapon.currentcyType);
			return;
		}
		Singleton<WeaponCenter>.Instance.SetDefaultWeapon(currWeapon);
		WeaponItemUI equiped;
		// The earlier item of the same type is cleared first. If rifle A was equipped and rifle B
		// is chosen, A loses its flag, B gets it, and the map's rifle entry becomes B.
		if (currEquiped.TryGetValue(currWeapon.type, out equiped))
		{
			equiped.isEquip = false;
		}
		mWeapon.isEquip = true;
		// The indexer adds or replaces the type's entry.
		currEquiped[currWeapon.type] = mWeapon;
		equipedImage.SetActive(true);
	}

	private void EquipedStateContrl()
	{
	}

	// Shows the weapon picked (by id): its price on the buy button, shown while the player lacks it,
	// and its properties.
	public void OnModelDisplay(string currID)
	{
		currWeaponID = currID;
		// int.Parse throws on a non-numeric id, and the dictionary indexer throws if the id is not
		// in weaponDic.
		currWeapon = Singleton<WeaponCenter>.Instance.weaponDic[int.Parse(currID)];
		// Kept for OnClickPurchase, which compares it with the chosen currency's balance.
		price = currWeapon.price;
		purchaseTxt.text = price.ToString();
		goPurchase.SetActive(!Singleton<WeaponCenter>.Instance.GetWeaponUnlock(currWeapon));
		ShowWeaponInfo(currWeapon);
	}

	private void SetBgColor()
	{
	}

	private void SetWeaponProperty(int weaponID)
	{
	}

	private void SetCurrSkinState(string currWeaponID)
	{
	}

	public void ResetAni(Animation ani, string name)
	{
	}

	public int GetSkinID(int originalId)
	{
		return default(int);
	}

	public quarolio.WeaponDefine GetSkinWeaponByOriginalId(int originalId)
	{
		return null;
	}

	public void CreatModle(string weaponID)
	{
	}

	public void OnPurchaseSuccess(quarolio.WeaponDefine currWeapon)
	{
	}

	private void OnPurchaseClose()
	{
		
	}

	public void SetAdBtnActive(bool able = true)
	{
	}

	private void TipOfNoEnoughCoin()
	{
	}

	private void OnEnable()
	{
		
	}

	private void OnDisable()
	{
		
	}

    [HideInInspector]
	public GameView view;

    [HideInInspector]
	public WeaponItemUI mWeapon;

    /// <summary>
    /// Set only in OnModelDisplay; the equip/buy button needs it, so a weapon must be shown before
    /// that button is used.
    /// </summary>
    private quarolio.WeaponDefine currWeapon;

    [SerializeField]
	private Button btn_Back;

    private int sumStar;

    private int price;

    [SerializeField]
	private Image bg;

    [SerializeField]
	private Button btn_Tip;

    [SerializeField]
	private Button equip_purchase;

    [SerializeField]
	private Text purchaseTxt;

    [SerializeField]
	private GameObject StayTunedFor;

    [SerializeField]
	private GameObject goPurchase;

    [SerializeField]
	public GameObject equipImage;

    [SerializeField]
	public GameObject equipedImage;

    [SerializeField]
	private GameObject unlocking;

    [SerializeField]
	private GameObject adCountDown;

    [SerializeField]
	private Button btnAdRewardGet;

    [SerializeField]
	private Text coolingTimeTxt;

    [HideInInspector]
	public Dictionary<Global.WeaponType, WeaponItemUI> currEquiped;

    public Transform prepareSpeedTrans;

    public Transform bulletSpeedTrans;

    public Transform magnificationTrans;

    public Transform attackRangeTrans;

    public Transform cartridgeCapacityTrans;

    [HideInInspector]
	public string currWeaponID;

    [HideInInspector]
	public GameObject currDispaly;

    [HideInInspector]
	private int currDisPlaySkin;

    private bool IsOpenUnlockView;

    private bool isSkin;

    [SerializeField]
	private GameObject tip;

    [SerializeField]
	private Text prepareSpeedRatioText;

    [SerializeField]
	private Text bulletSpeedRatioText;

    [SerializeField]
	private Text magnificationRatioText;

    [SerializeField]
	private Text cartridgeCapacityTxt;

    [SerializeField]
	private Text attackRangeTxt;

    [SerializeField]
	private Canvas mCanvas;

    private Camera mCamera;

    [SerializeField]
	private Text currChioseWeapon;

    public Image level;

    [SerializeField]
	private Text unlockCondition;

    [HideInInspector]
	public int unlockWeaponID;

    public Animation animation;

    private PurchaseSuccess purchaseSuss;

    [SerializeField]
	private Image imgCurrency;

    /// <summary>
    /// The coin tip's GameObject, found in Init.
    /// </summary>
    private GameObject NoEnoughCoin;

    [HideInInspector]
	public Global.WeaponType weaponType;

    [SerializeField]
	private WeaponTypeManager typeManager;

    [SerializeField]
	private Text dollarTxt;

    [SerializeField]
	private Text diamondTxt;

    private int currBgColor;

    [SerializeField]
	private Transform rewardLoading;

    [SerializeField]
	private GameObject unlockPoint;
}
