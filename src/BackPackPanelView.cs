/*
 * Unity component for a backpack weapon panel that keeps its UI references in fields. Buttons,
 * texts, images and sprites are assigned in the inspector through the serialized private fields.
 * Dictionaries index item views by WeaponType and by int key. Public and hidden fields let other
 * scripts read or set the current item, the displayed object, the canvas and the back button at
 * runtime. Unity calls Start and OnDestroy as the component's lifecycle entry points.
 */
using System.Collections.Generic;
using static Global;
using UnityEngine;
using UnityEngine.UI;
public class BackPackPanelView : MonoBehaviour
{
	/// <summary>
	/// Public but hidden from the inspector, so it is set and read from code at runtime rather than
	/// wired in the editor.
	/// </summary>
	[HideInInspector]
	public BackPackItemView preItem;

	/// <summary>
	/// Keyed by WeaponType, so each type maps to at most one item view; calling Add with a key
	/// already present throws, while the indexer overwrites.
	/// </summary>
	[HideInInspector]
	public Dictionary<WeaponType, BackPackItemView> curItemUiDic;

	[SerializeField]
	private Button btn_Riflt;

	[SerializeField]
	private Button btn_Shotgun;

	[SerializeField]
	private GameObject riflePropertiesTxt;

	[SerializeField]
	private GameObject shotGunPropertiesTxt;

	[SerializeField]
	private Image changeBullet;

	[SerializeField]
	private Image bulletSpeed;

	[SerializeField]
	private Image sightDistance;

	[SerializeField]
	private Image chamberCapacity;

	[SerializeField]
	private Image AttackRange;

	/// <summary>
	/// These five sprites pair by name with the five Image fields above: changeBullet, bulletSpeed,
	/// sightDistance, chamberCapacity and AttackRange.
	/// </summary>
	[SerializeField]
	private Sprite changeBullet_CN;

	[SerializeField]
	private Sprite bulletSpeed_CN;

	[SerializeField]
	private Sprite sightDistance_CN;

	[SerializeField]
	private Sprite chamberCapacity_CN;

	[SerializeField]
	private Sprite AttackRange_CN;

	private WeaponType preType;

	/// <summary>
	/// Private and not serialized, so it stays null until code in this class assigns it; reading it
	/// before that throws.
	/// </summary>
	private Dictionary<WeaponType, List<GameObject>> typeList;

	/// <summary>
	/// Keyed by int rather than WeaponType, so item views can be looked up independently of
	/// curItemUiDic.
	/// </summary>
	[HideInInspector]
	public Dictionary<int, BackPackItemView> itemDic;

	[HideInInspector]
	public GameObject currDispaly;

	[SerializeField]
	private RectTransform content;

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
	private Image curWeaponGrade;

	[SerializeField]
	private Text curWeaponName;

	[SerializeField]
	private Button btn_Tip;

	[SerializeField]
	private GameObject tip;

	/// <summary>
	/// Private and unserialized, so it must be obtained at runtime; mCanvas, by contrast, is public
	/// and can be set in the inspector.
	/// </summary>
	private Camera mCamera;

	public Canvas mCanvas;

	public Button btnBack;

	private PurchaseSuccess purchaseSuss;

	public Text text_Coins;

	private GameObject NoEnoughCoin;

	[HideInInspector]
	public BackPackItemView curItemUI;

	public int maxLevel;

	/// <summary>
	/// A const of 10 is shared by all instances and cannot be edited in the inspector.
	/// </summary>
	private const int totalAdCount = 10;

	public quarolio.WeaponDefine adWeapon;

	private float perWidth;

	[SerializeField]
	private Text textGolds;

	[SerializeField]
	private Text textTalentPoint;

	[SerializeField]
	private quarolio.ShopWeaponUI weaponUI;

	/// <summary>
	/// Public const, so other classes can refer to it as BackPackPanelView.DAY_WEAPON_AD; its value
	/// is the same text as its name.
	/// </summary>
	public const string DAY_WEAPON_AD = "DAY_WEAPON_AD";

	/// <summary>
	/// Unity calls this once, before the first frame in which the component is enabled.
	/// </summary>
	private void Start()
	{
	}

	private void OnInit(WeaponType type)
	{
	}

	private void SetLanguage()
	{
	}

	private void OnChooseShotGun()
	{
	}

	private void OnChooseRiflt()
	{
	}

	private void SetWeaponType(WeaponType type)
	{
	}

	private void SetContent(Transform content, WeaponType type)
	{
	}

	private void SetDisable()
	{
	}

	private void InitWeaponModel(WeaponType type)
	{
	}

	public void OnModelDisplay(string currID)
	{
	}

	private void ShowWeaponInfo(quarolio.WeaponDefine mWeapon)
	{
	}

	public void SetCurWeaponProperty(BackPackItemView item)
	{
	}

	public void CreatModle(string weaponID)
	{
	}

	public void CreatModleNew(string weaponID)
	{
	}

	public void Refresh()
	{
	}

	private bool Check(WeaponType type)
	{
        return default;
	}

	private void OnClickTip()
	{
	}

	private void PropertiesShow(bool isRifle)
	{
	}

	private int GetPrepareSpeedRatio(float speed)
	{
        return default;
	}

	private int GetBulletSpeedRatio(int speed)
	{
        return default;
	}

	private int GetScopeFOVRatio(int fov)
	{
        return default;
	}

	private int GetAttackRange(float range)
	{
        return default;
	}

	private int GetCartridgeCapacity(int Capacity)
	{
        return default;
	}

	private void OnClickBack()
	{
	}

	private void ReloadMap()
	{
	}

	private void ReloadMapNew()
	{
	}

	public void OnPurchaseSuccess(quarolio.WeaponDefine currWeapon)
	{
	}

	private void OnPurchaseClose()
	{
	}

	public void OnPurchase(quarolio.WeaponDefine currWeapon)
	{
	}

	private void TipOfNoEnoughCoin(quarolio.WeaponDefine currWeapon)
	{
	}

	public void OnAdRewardClick()
	{
	}

	private int CheckRandomAd()
	{
        return default;
	}

	private bool WatchedDayAdReward()
	{
        return default;
	}

	private int RandomAd(int curCount)
	{
        return default;
	}

	private int GetRandomWeapon(List<quarolio.WeaponDefine> mWeapons)
	{
        return default;
	}

	private List<quarolio.WeaponDefine> GetWeapons(int count, List<quarolio.WeaponDefine> mWeapons)
	{
        return default;
	}

	/// <summary>
	/// Unity calls this when the component or its GameObject is destroyed.
	/// </summary>
	private void OnDestroy()
	{
	}
}
