using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using TMPro;
using quarolio;
using static Global;
using Firebase.Analytics;

/// <summary>
/// One shop entry per weapon, showing price, currency, grade, unlock condition and equipped state.
/// </summary>
public class WeaponItemUI : MonoBehaviour
{
    /// <summary>
    /// Private and not serialized, so it starts null until it is assigned at runtime.
    /// </summary>
    private Button btn; // 0x18
    /// <summary>
    /// Hidden in the Inspector, so weaponId and the flags below are set from code.
    /// </summary>
    [HideInInspector]
    public int weaponId; // 0x20
    public Image choice; // 0x28
    [SerializeField]
    private Text weaponName; // 0x30
    [SerializeField]
    private GameObject price; // 0x38
    [SerializeField]
    private GameObject Unlock; // 0x40
    [SerializeField]
    private Text weaponPriceTxt; // 0x48
    public GameObject newSign; // 0x50
    public GameObject equip; // 0x58
    private int weaponsGrade; // 0x60
    public Image weaponLevel; // 0x68
    [SerializeField]
    private Image weaponIcon; // 0x70
    [HideInInspector]
    public bool isEquip; // 0x78
    [HideInInspector]
    public bool isOwend; // 0x79
    [HideInInspector]
    public WeaponShopPanel weaponShop; // 0x80
    /// <summary>
    /// Not serialized, so it stays null until a weapon is assigned at runtime.
    /// </summary>
    private WeaponDefine weaponItem; // 0x88
    private WeaponGrade weaponGrade; // 0x90
    [HideInInspector]
    public WeaponType weaponType; // 0x94
    [HideInInspector]
    public CurrencyType currencyType; // 0x98
    /// <summary>
    /// One sprite per currency kind, set in the Inspector.
    /// </summary>
    [SerializeField]
    private Sprite img_Coin; // 0xA0
    [SerializeField]
    private Sprite img_Dollar; // 0xA8
    [SerializeField]
    private Sprite img_Diamond; // 0xB0
    [SerializeField]
    private Sprite img_Ad; // 0xB8
    public Image currencyKind; // 0xC0
    [SerializeField]
    private Text unlockInfo; // 0xC8
    [SerializeField]
    private Image mask; // 0xD0

    // Shows the weapon of weaponId in the shop it was made under: name, price, currency, grade,
    // icon and whether it is had and in use; a click picks it.
    public void InitializeData()
    {
        weaponItem = Singleton<WeaponCenter>.Instance.weaponDic[weaponId];
        weaponShop = GetComponentInParent<WeaponShopPanel>();
        weaponType = weaponItem.type;
        currencyType = (CurrencyType)weaponItem.currentcyType;
        weaponGrade = (WeaponGrade)weaponItem.grade;
        weaponName.text = weaponItem.name;
        weaponPriceTxt.text = weaponItem.price.ToString();
        isOwend = Singleton<WeaponCenter>.Instance.GetWeaponUnlock(weaponItem);
        isEquip = Singleton<WeaponCenter>.Instance.defaultWeapon[weaponType] == weaponItem;
        SetCurrencyKind(weaponItem);
        SetWeaponLevel(weaponGrade);
        LoadWeaponIcon();
        ShowWeaponState();
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    // The price shows while the weapon is not had; the equip mark while it is in use.
    private void ShowWeaponState()
    {
        price.SetActive(!isOwend);
        equip.SetActive(isEquip);
    }

    private string SetUnlockCondition(int level, int weaponID)
    {
        return null;
    }

    private void SetCurrencyKind(WeaponDefine weapon)
    {
        switch ((CurrencyType)weapon.currentcyType)
        {
            case CurrencyType.Coin:
                currencyKind.sprite = img_Coin;
                break;
            case CurrencyType.Dollar:
                currencyKind.sprite = img_Dollar;
                break;
            case CurrencyType.Diamond:
                currencyKind.sprite = img_Diamond;
                break;
            default:
                currencyKind.sprite = img_Ad;
                break;
        }
    }

    // The grade sprite, as the backpack loads it ("UI/<grade>").
    private void SetWeaponLevel(WeaponGrade weaponGrade)
    {
        weaponLevel.sprite = Resources.Load<Sprite>("UI/" + (int)weaponGrade);
    }

    private void LoadWeaponIcon()
    {
        weaponIcon.sprite = Resources.Load<Sprite>("WeaponDefine/" + weaponId);
    }

    public void ResetCurretInfo()
    {
    }

    public void OnADCooling()
    {
    }

    private void SetRewardWeapon()
    {
    }

    // Picks this weapon in the shop.
    public void OnClick()
    {
        weaponShop.mWeapon = this;
        weaponShop.OnModelDisplay(weaponId.ToString());
    }
}
