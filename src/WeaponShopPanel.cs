using System.Collections.Generic;
using Firebase.Analytics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Unity calls the lifecycle methods below (Start, OnEnable, OnDisable, OnDestroy) by name, so
/// renaming them stops them from running.
/// </summary>
public class WeaponShopPanel : MonoBehaviour
{
	private void Start()
	{
	}

	private void Init()
	{
	}

	public void WeaponPropertiesSet(WeaponItemUI mWeapon, quarolio.WeaponDefine currWeaponInfo)
	{
	}

	private string SetUnlockCondition(int level, int weaponID)
	{
		return null;
	}

	private void ShowWeaponInfo(quarolio.WeaponDefine mWeapon)
	{
	}

	private int GetPrepareSpeedRatio(float speed)
	{
		return default(int);
	}

	private int GetBulletSpeedRatio(int speed)
	{
		return default(int);
	}

	private int GetScopeFOVRatio(int fov)
	{
		return default(int);
	}

	private int GetAttackRange(float range)
	{
		return default(int);
	}

	private int GetCartridgeCapacity(int Capacity)
	{
		return default(int);
	}

	private void SetPropertyVaule(float vaule, Transform mTrans)
	{
	}

	private void OnClickBack()
	{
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
		
	}

	public void OnClikEquipOrPurchaseTest()
	{
	}

	private void RefreshRewardInfo()
	{
		
	}

	public void OnClickPurchase(Global.CurrencyType currencyType)
	{
		
	}

	private void PlayRewardAd()
	{
		
	}

	private void OnDestroy()
	{
	}

	private void OnAdCooling(float coolingTime)
	{
		
	}

	private void PurchaseComplete(int currency, Text txt, bool isDollar)
	{
		
	}

	public void OnEquipOrPurchase()
	{
	}

	private void EquipedStateContrl()
	{
	}

	public void OnModelDisplay(string currID)
	{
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

	/// <summary>
	/// Runs every time the panel becomes active, before Start on the first activation.
	/// </summary>
	private void OnEnable()
	{
		
	}

	/// <summary>
	/// Runs whenever the panel is deactivated or destroyed, so work started in OnEnable can be
	/// undone here.
	/// </summary>
	private void OnDisable()
	{
		
	}

    /// <summary>
    /// Public but hidden in the Inspector, so it is expected to be assigned from code rather than
    /// in the scene.
    /// </summary>
    [HideInInspector]
	public GameView view;

    [HideInInspector]
	public WeaponItemUI mWeapon;

    private quarolio.WeaponDefine currWeapon;

    /// <summary>
    /// Private fields marked SerializeField are wired in the Inspector; renaming one drops its
    /// scene reference.
    /// </summary>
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

    /// <summary>
    /// Unity does not serialize Dictionary fields, so this map holds only what code puts into it at
    /// runtime.
    /// </summary>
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

    /// <summary>
    /// Not serialized, so it stays null until code assigns it.
    /// </summary>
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
    /// Not serialized, so it must be found or created at runtime before use.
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
