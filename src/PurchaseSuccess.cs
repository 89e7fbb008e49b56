using System;
using UnityEngine;
using UnityEngine.EventSystems;
using TMPro;
using UnityEngine.UI;
using quarolio;
using Firebase.Analytics;
using static Global;

/// <summary>
/// Panel shown after a weapon is bought or unlocked.
/// </summary>
public class PurchaseSuccess : MonoBehaviour
{
    [SerializeField]
    private Image currWeapon; // 0x18
    [SerializeField]
    private Animation mainAni; // 0x20
    [SerializeField]
    private Animation ani; // 0x28
    [SerializeField]
    private Button purchase; // 0x30
    /// <summary>
    /// Public but hidden in the Inspector, so this reference is assigned from code rather than in
    /// the editor.
    /// </summary>
    [HideInInspector]
    public WeaponShopPanel shopPanel; // 0x38
    /// <summary>
    /// Hidden like shopPanel, so it is also assigned from code.
    /// </summary>
    [HideInInspector]
    public BackPackPanelView backpackPanelMgr; // 0x40
    public Text prepareSpeedRatioText; // 0x48
    public Text bulletSpeedRatioText; // 0x50
    public Text magnificationRatioText; // 0x58
    public Text chamberCapacityText; // 0x60
    public Text attackRangeText; // 0x68
    [SerializeField]
    private Image mLevel; // 0x70
    [SerializeField]
    private Button btnClose; // 0x78
    [SerializeField]
    private Text weaponName; // 0x80
    [SerializeField]
    private GameObject goPropertyRiflt; // 0x88
    [SerializeField]
    private GameObject goPropertyShotGun; // 0x90
    [SerializeField]
    private GameObject goFx; // 0x98
    [SerializeField]
    private Button BtnPurchase; // 0xA0
    [SerializeField]
    private Text TxtPurchase; // 0xA8
    [SerializeField]
    private GameObject RewardRoot; // 0xB0
    [SerializeField]
    private GameObject RewardBg; // 0xB8
    [SerializeField]
    private Image RewardLevel; // 0xC0
    [SerializeField]
    private Image RewardIcon; // 0xC8
    [SerializeField]
    private Text RewardTxt; // 0xD0
    [SerializeField]
    private Image RewardCir; // 0xD8
    [SerializeField]
    private Animation RewardAnim; // 0xE0
    [SerializeField]
    private Animation OpenAnim; // 0xE8
    [SerializeField]
    private GameObject FrameImage; // 0xF0
    /// <summary>
    /// Hidden in the Inspector, so this flag and weaponUnlock below are set from code.
    /// </summary>
    [HideInInspector]
    public bool isWinPanel; // 0xF8
    [HideInInspector]
    public WeaponUnlockInfo3D weaponUnlock; // 0x100
    /// <summary>
    /// Not serialized, so this and the effect objects below start null when the panel is created.
    /// </summary>
    private WeaponDefine mWeapon; // 0x108
    private GameObject go_fx_left; // 0x110
    private GameObject go_fx_right; // 0x118
    /// <summary>
    /// Delegate with no initializer, so it stays null until a handler is assigned and must be
    /// null-checked before invoking.
    /// </summary>
    public Action OnPurchaseClose; // 0x120
    private GameObject NoEnoughCoin; // 0x128
    /// <summary>
    /// LeanTween descriptors that are not serialized, so both stay null until a tween or delay is
    /// started.
    /// </summary>
    private LTDescr TweenLtd; // 0x130
    private LTDescr DelayLtd; // 0x138

    private void Start()
    {
        BtnPurchase.onClick.AddListener(OnPurchase);
        btnClose.onClick.AddListener(OnClose);
    }

    // Shows the weapon got (or, from the shop, offered at its price): its image, name, properties
    // and the property panel of its gun type.
    public void OnShow(WeaponDefine curr_Weapon, WeaponUnlockType type = WeaponUnlockType.Normal, bool isLevel10 = false)
    {
        mWeapon = curr_Weapon;
        gameObject.SetActive(true);
        currWeapon.sprite = Resources.Load<Sprite>("WeaponDefine/" + curr_Weapon.id);
        weaponName.text = curr_Weapon.name;
        WeaponParameter parameter = curr_Weapon.weaponParameter;
        prepareSpeedRatioText.text = parameter.PrepareSpeed.ToString();
        bulletSpeedRatioText.text = parameter.BulletSpeed.ToString();
        magnificationRatioText.text = parameter.Scope.ToString();
        chamberCapacityText.text = parameter.BulletCapacity.ToString();
        attackRangeText.text = parameter.AttackRange.ToString();
        goPropertyRiflt.SetActive(curr_Weapon.type != WeaponType.ShotGun);
        goPropertyShotGun.SetActive(curr_Weapon.type == WeaponType.ShotGun);
        BtnPurchase.gameObject.SetActive(type == WeaponUnlockType.Shop);
        TxtPurchase.text = curr_Weapon.price.ToString();
    }

    private void PlaySettleFx()
    {
    }

    private void OnDestroy()
    {
    }

    private void ShowUnlockAnim()
    {
    }

    private void LoadWeaponShowImg(int weaponID)
    {
    }

    private void LoadLevelImg(WeaponDefine curr_Weapon)
    {
    }

    private void OnGetWeapon()
    {
    }

    private void OnPurchaseClick()
    {
    }

    private void TipOfNoEnoughCoin(WeaponDefine currWeapon)
    {
    }

    // Buys the weapon shown in the shop, in its currency, through the shop panel.
    private void OnPurchase()
    {
        shopPanel.OnClickPurchase((CurrencyType)mWeapon.currentcyType);
    }

    // Hides the panel and tells the one that showed it.
    private void OnClose()
    {
        gameObject.SetActive(false);
        if (OnPurchaseClose != null)
        {
            OnPurchaseClose();
        }
    }

    // The weapon's image, name and description, as the backpack fills them (currWeapon and weaponName).
    public Image gunImg
    {
        get { return currWeapon; }
    }

    public Text gunNameTxt
    {
        get { return weaponName; }
    }

    public Text gunDescribeTxt;

    // Shows the weapon the backpack just got.
    public void Init(WeaponDefine weapon)
    {
        OnShow(weapon);
    }
}
