/*
 * Runs the backpack panel: a rifle or shotgun tab lists weapons as BackpackItemUI items, shows the
 * chosen weapon's model with its stat grades and sliders, and handles coin purchases and ad
 * rewards. Start wires the buttons and opens the rifle tab through OnInit. OnInit clears the old
 * items, lets SetWeaponType switch the property panels, instantiates one item per backpack weapon
 * of the type into content and displays the default one. Items call back into OnModelDisplay
 * through btnCallBack, which swaps the displayed item and fills the stats. itemDic, typeList,
 * curItemUiDic, preItem and curItemUI are shared by these methods, and OnInit rebuilds the first
 * three. A purchase deducts LocalSaveModule coins and shows the PurchaseSuccess panel, whose close
 * runs Refresh.
 */
using UnityEngine.UI;
using UnityEngine;
using quarolio;
using System.Collections.Generic;
using static Global;
using UnityEngine.EventSystems;
using System;

public class BackpackPanelMgr : MonoBehaviour
{
    [SerializeField]
    private Button btn_Riflt;

    [SerializeField]
    private Button btn_Shotgun;

    [SerializeField]
    private GameObject rifleProperties;

    [SerializeField]
    private GameObject riflePropertiesTxt;

    [SerializeField]
    private GameObject shotGunProperties;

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

    /// <summary>
    /// Tab type currently shown, set by SetWeaponType; OnModelDisplay ignores items of any other
    /// type, and the stat methods pick the property panel from it.
    /// </summary>
    private WeaponType preType;

    /// <summary>
    /// Item objects per weapon type. OnInit replaces it with a map holding only the shown type;
    /// CreatModle and Refresh append only to types already present.
    /// </summary>
    private Dictionary<WeaponType, List<GameObject>> typeList;

    /// <summary>
    /// Weapon id to item for the shown tab, refilled by OnInit and extended by CreatModle;
    /// OnModelDisplay and InitWeaponModel look items up here.
    /// </summary>
    [HideInInspector]
    public Dictionary<int, BackpackItemUI> itemDic = new Dictionary<int, BackpackItemUI>();

    [HideInInspector]
    public GameObject currDispaly;

    [SerializeField]
    private RectTransform content;

    [SerializeField]
    private GameObject select_Riflt;

    [SerializeField]
    private GameObject select_ShotGun;

    /// <summary>
    /// Null until OnModelDisplay first shows an item; ReloadMap compares its weapon id with
    /// curItemUI's.
    /// </summary>
    [HideInInspector]
    public BackpackItemUI preItem;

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

    [SerializeField]
    private Slider prepareSlider;

    [SerializeField]
    private Slider bulletSlider;

    [SerializeField]
    private Slider magnificationSlider;

    [SerializeField]
    private Slider cartridgeSlider;

    [SerializeField]
    private Slider attackRangeSlider;

    /// <summary>
    /// Cached from UICamera.Instance in OnInit, before OnModelDisplay can lift it.
    /// </summary>
    private Camera mCamera;

    public Canvas mCanvas;

    /// <summary>
    /// Current item per weapon type. OnInit resets it to null entries for Pistol, Rifle and
    /// ShotGun; a null entry makes Refresh create an item for that type, makes GetWeapons return
    /// null, and sends CreatModle's new item to x 3000.
    /// </summary>
    [HideInInspector]
    public Dictionary<global::Global.WeaponType, BackpackItemUI> curItemUiDic = new Dictionary<global::Global.WeaponType, BackpackItemUI>();

    public Button btnBack;

    private PurchaseSuccess purchaseSuss;

    public Text text_Coins;

    private GameObject NoEnoughCoin;

    /// <summary>
    /// Item treated as the selection: set by OnInit for the default weapon and possibly by Refresh,
    /// re-clicked after a purchase or ad reward; ReloadMap reads its weapon id.
    /// </summary>
    [HideInInspector]
    public BackpackItemUI curItemUI;

    public int maxLevel = 8;

    public GameObject point_rifle;

    public GameObject point_shotGun;

    private const int totalAdCount = 10;

    /// <summary>
    /// Weapon granted by OnAdRewardClick; its type decides which red point and item are updated.
    /// </summary>
    public WeaponDefine adWeapon;

    /// <summary>
    /// PlayerPrefs key; WatchedDayAdReward reads the same text as a literal.
    /// </summary>
    public const string DAY_WEAPON_AD = "DAY_WEAPON_AD";

    private void Start()
    {
        // The panel's purchase panel and coin tip sit under it; it opens on the rifle tab.
        purchaseSuss = GetComponentInChildren<PurchaseSuccess>(true);
        NoEnoughCoin = GetComponentInChildren<PurchaseTip>(true).gameObject;
        purchaseSuss.OnPurchaseClose = OnPurchaseClose;
        btn_Riflt.onClick.AddListener(OnChooseRiflt);
        btn_Shotgun.onClick.AddListener(OnChooseShotGun);
        btn_Tip.onClick.AddListener(OnClickTip);
        btnBack.onClick.AddListener(OnClickBack);
        SetLanguage();
        OnInit(WeaponType.Rifle);
    }

    /// <summary>
    /// Builds one item per backpack weapon of the given type (each tab builds its own; the items of
    /// the type shown before are taken away) and marks the one matching defaultWeapon[type] as
    /// current. defaultWeapon must contain the type, or the lookup throws KeyNotFoundException.
    /// </summary>
    private void OnInit(WeaponType type)
    {
        // The previous tab's items are destroyed and itemDic is replaced before anything else, so
        // SetWeaponType below finds no ids in it and never reaches InitWeaponModel from here.
        foreach (BackpackItemUI item in itemDic.Values)
        {
            UnityEngine.Object.Destroy(item.gameObject);
        }
        itemDic = new Dictionary<int, BackpackItemUI>();
        SetWeaponType(type);
        List<WeaponDefine> backpackWeaponList = Singleton<WeaponCenter>.Instance.backpackWeaponList;
        typeList = new Dictionary<WeaponType, List<GameObject>>();
        List<GameObject> list = new List<GameObject>();
        WeaponDefine weaponDefine = Singleton<WeaponCenter>.Instance.defaultWeapon[type];
        // The prefab is loaded once and cloned for each backpack weapon whose type matches.
        GameObject gameObject = Resources.Load<GameObject>("UI/BackpackItemUI");
        for (int i = 0; i < backpackWeaponList.Count; i++)
        {
            if (backpackWeaponList[i].type == type)
            {
                GameObject obj = UnityEngine.Object.Instantiate(gameObject, content);
                BackpackItemUI component = obj.GetComponent<BackpackItemUI>();
                component.SetWeapon(backpackWeaponList[i]);
                component.isUnlock = Singleton<WeaponCenter>.Instance.GetWeaponUnlock(backpackWeaponList[i]);
                itemDic.Add(backpackWeaponList[i].id, component);
                // Only the item for defaultWeapon[type] gets isCurrent; every other item of the
                // tab is set to false.
                if (backpackWeaponList[i].id == weaponDefine.id)
                {
                    component.isCurrent = true;
                }
                else
                {
                    component.isCurrent = false;
                }
                // Clicks on the item come back as OnModelDisplay with the weapon id as a string.
                component.btnCallBack = OnModelDisplay;
                list.Add(obj);
            }
        }
        typeList.Add(type, list);
        GameObject key = null;
        // typeList was just rebuilt with this one type, so here the loop only activates the new
        // items and finds the default one; the hiding branch acts on lists of other types.
        foreach (KeyValuePair<WeaponType, List<GameObject>> item in typeList)
        {
            if (item.Key == type)
            {
                for (int j = 0; j < item.Value.Count; j++)
                {
                    item.Value[j].SetActive(value: true);
                    if (item.Value[j].GetComponent<BackpackItemUI>().weaponInfo.id == weaponDefine.id)
                    {
                        key = item.Value[j];
                    }
                }
                continue;
            }
            for (int k = 0; k < item.Value.Count; k++)
            {
                item.Value[k].SetActive(value: false);
            }
        }
        mCamera = UICamera.Instance.mCamera;
        // key stays null when the default weapon is not in the backpack list; then nothing is
        // displayed and curItemUI keeps its old value.
        if (key != null)
        {
            curItemUI = key.GetComponent<BackpackItemUI>();
            OnModelDisplay(key.GetComponent<BackpackItemUI>().weaponInfo.id.ToString());
        }
        // Reset after display, so all three types end with a null current item, which Refresh and
        // GetWeapons read as having no current item.
        curItemUiDic = new Dictionary<WeaponType, BackpackItemUI>();
        curItemUiDic.Add(WeaponType.Pistol, null);
        curItemUiDic.Add(WeaponType.Rifle, null);
        curItemUiDic.Add(WeaponType.ShotGun, null);
        // The coin label is refreshed from the saved total on each tab change.
        text_Coins.text = LocalSaveModule.CurrentGlod.ToString();
    }

    /// <summary>
    /// Adjusts tab labels and stat-title sprites for the current language. It runs once from Start;
    /// the Chinese branch changes font sizes and positions relatively, so a second call would shift
    /// them again.
    /// </summary>
    private void SetLanguage()
    {
        switch (LanguageMgr.currLanguage)
        {
            // English also assigns the sprites ending in _CN, but without the position nudges.
            case Language.English:
                {
                    btn_Riflt.GetComponentInChildren<Text>().text = "RIFLE";
                    btn_Shotgun.GetComponentInChildren<Text>().text = "SHOTGUN";
                    if (changeBullet != null)
                    {
                        changeBullet.sprite = changeBullet_CN;
                    }
                    if (bulletSpeed != null)
                    {
                        bulletSpeed.sprite = bulletSpeed_CN;
                    }
                    if (sightDistance != null)
                    {
                        sightDistance.sprite = sightDistance_CN;
                    }
                    if (chamberCapacity != null)
                    {
                        chamberCapacity.sprite = chamberCapacity_CN;
                    }
                    if (AttackRange != null)
                    {
                        AttackRange.sprite = AttackRange_CN;
                    }
                    break;
                }
            case Language.Chinese:
                {
                    // Chinese labels shrink by 9 and 10 points with a 2-unit upward outline, and
                    // the stat titles rise by 2.5 or 5 units.
                    btn_Riflt.GetComponentInChildren<Text>().fontSize -= 9;
                    btn_Riflt.GetComponentInChildren<Outline>().effectDistance = Vector2.up * 2f;
                    btn_Shotgun.GetComponentInChildren<Text>().fontSize -= 10;
                    btn_Shotgun.GetComponentInChildren<Outline>().effectDistance = Vector2.up * 2f;
                    if (changeBullet != null)
                    {
                        changeBullet.sprite = changeBullet_CN;
                        changeBullet.transform.localPosition += Vector3.up * 2.5f;
                    }
                    if (bulletSpeed != null)
                    {
                        bulletSpeed.sprite = bulletSpeed_CN;
                        bulletSpeed.transform.localPosition += Vector3.up * 2.5f;
                    }
                    if (sightDistance != null)
                    {
                        sightDistance.sprite = sightDistance_CN;
                        sightDistance.transform.localPosition += Vector3.up * 2.5f;
                    }
                    if (chamberCapacity != null)
                    {
                        chamberCapacity.sprite = chamberCapacity_CN;
                        chamberCapacity.transform.localPosition += Vector3.up * 5f;
                    }
                    if (AttackRange != null)
                    {
                        AttackRange.sprite = AttackRange_CN;
                        AttackRange.transform.localPosition += Vector3.up * 5f;
                    }
                    break;
                }
            // These two languages, and any language not listed, leave the panel as laid out.
            case Language.Portuguese:
            case Language.Arabic:
                break;
        }
    }

    /// <summary>
    /// Tab handler: click sound, the type's items built and property panels switched, then only the
    /// shotgun marker left selected.
    /// </summary>
    private void OnChooseShotGun()
    {
        S_AudioCenter.m_Instance.Play("Sfx_UIClick", AudioID.Ui, true, false, default(Vector3));
        OnInit(WeaponType.ShotGun);
        SetDisable();
        select_ShotGun.SetActive(true);
    }

    /// <summary>
    /// Rifle counterpart of OnChooseShotGun, ending with only select_Riflt active.
    /// </summary>
    private void OnChooseRiflt()
    {
        S_AudioCenter.m_Instance.Play("Sfx_UIClick", AudioID.Ui, true, false, default(Vector3));
        OnInit(WeaponType.Rifle);
        SetDisable();
        select_Riflt.SetActive(true);
    }

    /// <summary>
    /// Shows the property panel for type and lines up rifle and shotgun items: x -470 on the rifle
    /// tab, x 530 on the shotgun tab. When curItemUiDic has no current item for a type, the
    /// BackpackItemUI on the loaded prefab is moved instead.
    /// </summary>
    private void SetWeaponType(WeaponType type)
    {
        preType = type;
        List<WeaponDefine> backpackWeaponList = Singleton<WeaponCenter>.Instance.backpackWeaponList;
        BackpackItemUI value = null;
        BackpackItemUI value2 = null;
        BackpackItemUI component = Resources.Load<GameObject>("UI/BackpackItemUI").GetComponent<BackpackItemUI>();
        // The prefab's component gets the default rifle and is replaced by the recorded current
        // rifle item when one exists.
        component.weaponInfo = Singleton<WeaponCenter>.Instance.defaultWeapon[WeaponType.Rifle];
        curItemUiDic.TryGetValue(WeaponType.Rifle, out value);
        if (value != null)
        {
            component = value;
        }
        component.transform.localPosition = new Vector3(-470f, default(float));
        curItemUiDic.TryGetValue(WeaponType.ShotGun, out value2);
        if (value2 == null)
        {
            value2 = Resources.Load<GameObject>("UI/BackpackItemUI").GetComponent<BackpackItemUI>();
            value2.weaponInfo = Singleton<WeaponCenter>.Instance.defaultWeapon[WeaponType.ShotGun];
        }
        value2.transform.localPosition = new Vector3(-470f, default(float));
        switch (type)
        {
            case WeaponType.Rifle:
                {
                    rifleProperties.SetActive(true);
                    riflePropertiesTxt.SetActive(true);
                    shotGunProperties.SetActive(false);
                    shotGunPropertiesTxt.SetActive(false);
                    for (int j = 0; j < backpackWeaponList.Count; j++)
                    {
                        if (backpackWeaponList[j].type == WeaponType.Rifle)
                        {
                            component.weaponInfo = backpackWeaponList[j];
                            BackpackItemUI itemUi = component;
                            // TryGetValue writes null to itemUi on a miss, so the ?? below falls
                            // back to component; on a hit the tab's item for that id is moved and
                            // InitWeaponModel builds models for the other rifles.
                            if (itemDic.TryGetValue(backpackWeaponList[j].id, out itemUi))
                            {
                                InitWeaponModel(WeaponType.Rifle);
                            }
                            (itemUi ?? component).transform.localPosition = new Vector3(-470f, default(float));
                        }
                        else
                        {
                            // Weapons of any type other than rifle and shotgun are skipped.
                            if (backpackWeaponList[j].type != WeaponType.ShotGun)
                            {
                                continue;
                            }
                            value2.weaponInfo = backpackWeaponList[j];
                            BackpackItemUI itemUi2 = value2;
                            if (itemDic.TryGetValue(backpackWeaponList[j].id, out itemUi2))
                            {
                                InitWeaponModel(WeaponType.ShotGun);
                            }
                            (itemUi2 ?? value2).transform.localPosition = new Vector3(-470f, default(float));
                        }
                    }
                    break;
                }
            case WeaponType.ShotGun:
                {
                    shotGunProperties.SetActive(true);
                    shotGunPropertiesTxt.SetActive(true);
                    rifleProperties.SetActive(false);
                    riflePropertiesTxt.SetActive(false);
                    // Same pass as the rifle tab, but every matched or fallback item goes to x
                    // 530.
                    for (int i = 0; i < backpackWeaponList.Count; i++)
                    {
                        if (backpackWeaponList[i].type == WeaponType.Rifle)
                        {
                            component.weaponInfo = backpackWeaponList[i];
                            BackpackItemUI itemUi3 = component;
                            if (itemDic.TryGetValue(backpackWeaponList[i].id, out itemUi3))
                            {
                                InitWeaponModel(WeaponType.Rifle);
                            }
                            (itemUi3 ?? component).transform.localPosition = new Vector3(530f, default(float));
                        }
                        else
                        {
                            if (backpackWeaponList[i].type != WeaponType.ShotGun)
                            {
                                continue;
                            }
                            value2.weaponInfo = backpackWeaponList[i];
                            BackpackItemUI itemUi4 = value2;
                            if (itemDic.TryGetValue(backpackWeaponList[i].id, out itemUi4))
                            {
                                InitWeaponModel(WeaponType.ShotGun);
                            }
                            (itemUi4 ?? value2).transform.localPosition = new Vector3(530f, default(float));
                        }
                    }
                    break;
                }
        }
    }

    private void SetDisable()
    {
        select_Riflt.SetActive(false);
        select_ShotGun.SetActive(false);
    }

    /// <summary>
    /// For each tab item of type except the current one, builds its model and parks it at x 3000,
    /// away from the display spot. curItemUiDic must hold a non-null item for type, or the indexer
    /// or the weaponInfo access throws.
    /// </summary>
    private void InitWeaponModel(WeaponType type)
    {
        foreach (KeyValuePair<int, BackpackItemUI> item in itemDic)
        {
            if (item.Value.weaponInfo.type == type && item.Value.weaponInfo.id != curItemUiDic[type].weaponInfo.id)
            {
                item.Value.CreateModel(item.Key);
                item.Value.transform.localPosition = new Vector3(3000f, -0f, 0f);
            }
        }
    }

    /// <summary>
    /// Handles an item click: it acts only if currID parses as an int, itemDic has that id and the
    /// item belongs to the shown tab; anything else is ignored. Example: "12" on the rifle tab
    /// shows item 12 only if it is a rifle in itemDic.
    /// </summary>
    public void OnModelDisplay(string currID)
    {
        int key;
        BackpackItemUI value;
        if (int.TryParse(currID, out key) && itemDic.TryGetValue(key, out value) && value.GetComponent<BackpackItemUI>().weaponInfo.type == preType)
        {
            if (preItem != null)
            {
                // The previously shown item goes back to x 3000 before the new one takes the spot.
                preItem.transform.localPosition = new Vector3(3000f, default(float));
            }
            else
            {
                // Camera and canvas move up 5 units with the panel's first model, once.
                mCamera.transform.localPosition += Vector3.up * 5f;
                mCanvas.transform.localPosition += Vector3.up * 5f;
            }
            preItem = value;
            // Display spot for the chosen item; every displayed model then gets the same fixed
            // yaw.
            value.transform.localPosition = new Vector3(0f, -35f);
            value.WeaponModel.transform.rotation = Quaternion.Euler(0f, 120f, 0f);
            ShowWeaponInfo(value.weaponInfo);
        }
    }

    /// <summary>
    /// Fills the stat panel: each text shows an integer grade derived from the raw parameter, while
    /// each slider gets the raw parameter itself, clamped to that slider's own min and max.
    /// </summary>
    private void ShowWeaponInfo(WeaponDefine mWeapon)
    {
        prepareSpeedRatioText.text = GetPrepareSpeedRatio(mWeapon.weaponParameter.PrepareSpeed).ToString();
        bulletSpeedRatioText.text = GetBulletSpeedRatio(mWeapon.weaponParameter.BulletSpeed).ToString();
        magnificationRatioText.text = GetScopeFOVRatio(mWeapon.weaponParameter.Scope).ToString();
        cartridgeCapacityTxt.text = GetCartridgeCapacity(mWeapon.weaponParameter.BulletCapacity).ToString();
        attackRangeTxt.text = GetAttackRange(mWeapon.weaponParameter.AttackRange).ToString();
        curWeaponName.text = mWeapon.name;
        Image image = curWeaponGrade;
        // The grade badge comes from Resources at UI/ plus the saved weapon level, so a level of 3
        // loads UI/3.
        image.sprite = Resources.Load<Sprite>("UI/" + LocalSaveModule.GetWeaponLevel(mWeapon.id));
        prepareSlider.value = mWeapon.weaponParameter.PrepareSpeed;
        bulletSlider.value = mWeapon.weaponParameter.BulletSpeed;
        magnificationSlider.value = mWeapon.weaponParameter.Scope;
        cartridgeSlider.value = mWeapon.weaponParameter.BulletCapacity;
        attackRangeSlider.value = mWeapon.weaponParameter.AttackRange;
        // Only the rifle and shotgun tabs reposition a property panel; any other preType leaves
        // both as they are.
        if (preType == WeaponType.Rifle)
        {
            PropertiesShow(isRifle: true);
        }
        if (preType == WeaponType.ShotGun)
        {
            PropertiesShow(isRifle: false);
        }
        // The ammo panel of the backpack, where it has one, shows this weapon's bullets.
        UIWeaponBulletInfo bulletInfo = GetComponentInChildren<UIWeaponBulletInfo>(true);
        if (bulletInfo != null)
        {
            bulletInfo.OnWeaponChange(mWeapon);
        }
    }

    /// <summary>
    /// Same stat filling as ShowWeaponInfo for an item passed in directly, with the panel placed
    /// first and no ammo panel update.
    /// </summary>
    public void SetCurWeaponProperty(BackpackItemUI item)
    {
        WeaponDefine weaponInfo = item.weaponInfo;
        if (preType == WeaponType.Rifle)
        {
            PropertiesShow(isRifle: true);
        }
        if (preType == WeaponType.ShotGun)
        {
            PropertiesShow(isRifle: false);
        }
        prepareSpeedRatioText.text = GetPrepareSpeedRatio(weaponInfo.weaponParameter.PrepareSpeed).ToString();
        bulletSpeedRatioText.text = GetBulletSpeedRatio(weaponInfo.weaponParameter.BulletSpeed).ToString();
        magnificationRatioText.text = GetScopeFOVRatio(weaponInfo.weaponParameter.Scope).ToString();
        cartridgeCapacityTxt.text = GetCartridgeCapacity(weaponInfo.weaponParameter.BulletCapacity).ToString();
        attackRangeTxt.text = GetAttackRange(weaponInfo.weaponParameter.AttackRange).ToString();
        curWeaponName.text = weaponInfo.name;
        Image image = curWeaponGrade;
        image.sprite = Resources.Load<Sprite>("UI/" + LocalSaveModule.GetWeaponLevel(weaponInfo.id));
        prepareSlider.value = weaponInfo.weaponParameter.PrepareSpeed;
        bulletSlider.value = weaponInfo.weaponParameter.BulletSpeed;
        magnificationSlider.value = weaponInfo.weaponParameter.Scope;
        cartridgeSlider.value = weaponInfo.weaponParameter.BulletCapacity;
        attackRangeSlider.value = weaponInfo.weaponParameter.AttackRange;
    }

    /// <summary>
    /// Adds an item for weaponID under content, registers it in itemDic, and places it by whether
    /// its type has a current item. Convert.ToInt32 throws FormatException on a non-numeric id.
    /// </summary>
    public void CreatModle(string weaponID)
    {
        GameObject obj = Resources.Load<GameObject>("UI/BackpackItemUI");
        GameObject gameObject = UnityEngine.Object.Instantiate(obj, content);
        BackpackItemUI currItem = gameObject.GetComponent<BackpackItemUI>();
        gameObject.transform.localPosition = new Vector3(530f, default(float));
        if (Singleton<WeaponCenter>.Instance.weaponDic.TryGetValue(Convert.ToInt32(weaponID), out var value))
        {
            currItem.SetWeapon(value);
        }
        currItem.btnCallBack = OnModelDisplay;
        // An existing entry for the id is overwritten rather than added again, which
        // Dictionary.Add would reject.
        if (itemDic.ContainsKey(value.id))
        {
            itemDic[value.id] = currItem;
        }
        else
        {
            itemDic.Add(value.id, currItem);
        }
        List<WeaponDefine> weaponList = Singleton<WeaponCenter>.Instance.weaponList;
        // Unlock state comes from the weaponList entry with the same id; with no match isUnlock
        // keeps its prefab value.
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (weaponList[i].id == Convert.ToInt32(weaponID))
            {
                currItem.isUnlock = Singleton<WeaponCenter>.Instance.GetWeaponUnlock(weaponList[i]);
            }
        }
        BackpackItemUI value2 = null;
        curItemUiDic.TryGetValue(value.type, out value2);
        List<GameObject> value3;
        // No current item for the type: park at x 3000 and record it in typeList without further
        // placement.
        if (value2 == null)
        {
            gameObject.transform.localPosition = new Vector3(3000f, default(float));
            if (typeList.TryGetValue(value.type, out value3))
            {
                value3.Add(gameObject);
            }
            return;
        }
        // With a current item, the new one sits at x 1160 on its own tab and at x 3000 otherwise.
        if (preType == value.type)
        {
            gameObject.transform.localPosition = new Vector3(1160f, default(float));
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(3000f, default(float));
        }
        if (typeList.TryGetValue(value.type, out value3))
        {
            value3.Add(gameObject);
        }
    }

    /// <summary>
    /// Gives a new item to the first type from Rifle up to ShotGun, by enum value, that has no
    /// current item, then clicks it. Returns without changes when every checked type has one.
    /// </summary>
    public void Refresh()
    {
        GameObject obj = Resources.Load<GameObject>("UI/BackpackItemUI");
        int value = 0;
        WeaponType weaponType = WeaponType.Rifle;
        BackpackItemUI value2;
        while (true)
        {
            if (weaponType <= WeaponType.ShotGun)
            {
                curItemUiDic.TryGetValue(weaponType, out value2);
                if (value2 == null)
                {
                    break;
                }
                weaponType++;
                continue;
            }
            return;
        }
        List<WeaponDefine> weaponList = Singleton<WeaponCenter>.Instance.weaponList;
        // Chooses the first weaponList entry of that type with an id below 1000; if none matches,
        // value stays 0 and the weaponDic lookup decides.
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (weaponList[i].type == weaponType && weaponList[i].id < 1000)
            {
                value = weaponList[i].id;
                break;
            }
        }
        WeaponDefine value3;
        if (Singleton<WeaponCenter>.Instance.weaponDic.TryGetValue(value, out value3))
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(obj, content);
            gameObject.GetComponent<BackpackItemUI>().SetWeapon(value3);
            gameObject.GetComponent<BackpackItemUI>().btnCallBack = OnModelDisplay;
            // The new item starts at x 5000, away from the display spot.
            gameObject.transform.localPosition = new Vector3(5000f, default(float));
            // Only types present in typeList get the item recorded and selected; a present key
            // with a null list gets a new list first.
            if (typeList.TryGetValue(weaponType, out var value4))
            {
                if (value4 == null)
                {
                    value4 = new List<GameObject>();
                    typeList[weaponType] = value4;
                }
                value4.Add(gameObject);
                curItemUI = gameObject.GetComponent<BackpackItemUI>();
                curItemUI.OnBtnClick();
            }
        }
    }

    /// <summary>
    /// Returns true for every type.
    /// </summary>
    private bool Check(WeaponType type)
    {
        return true;
    }

    private void OnClickTip()
    {
        S_AudioCenter.m_Instance.Play("Sfx_UIClick", AudioID.Ui, true, false, default(Vector3));
        tip.SetActive(true);
    }

    /// <summary>
    /// Sets the chosen panel's local y and z to 0 while keeping its x, since the two-argument
    /// Vector3 constructor leaves z at 0.
    /// </summary>
    private void PropertiesShow(bool isRifle)
    {
        if (isRifle)
        {
            rifleProperties.transform.localPosition = new Vector3(rifleProperties.transform.localPosition.x, default(float));
        }
        else
        {
            shotGunProperties.transform.localPosition = new Vector3(shotGunProperties.transform.localPosition.x, default(float));
        }
    }

    /// <summary>
    /// The five grade helpers pass a raw parameter with that stat's min and interval constants to
    /// GameConst.GetAttributeGrade and return its integer grade.
    /// </summary>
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

    /// <summary>
    /// Back button: sends the hall, main-camera and UI messages, then ReloadMap restores the stage
    /// and camera.
    /// </summary>
    private void OnClickBack()
    {
        Singleton<MessageListenerMgr>.Instance.SendMessage(RespondType.HallToComicor);
        Singleton<MessageListenerMgr>.Instance.SendMessage(RespondType.HallToPK);
        Singleton<MessageListenerMgr>.Instance.SendMessage(RespondType.ShowMainCamera);
        Singleton<MessageListenerMgr>.Instance.SendMessage(RespondType.HallToWee);
        Singleton<MessageListenerMgr>.Instance.SendMessage(RespondType.ShowUI);
        ReloadMap();
    }

    private void ReloadMap()
    {
        Singleton<StageMgr>.Instance.HideStage();
        // preItem and curItemUI must both be set here. When they hold different weapons, the use
        // button on every typeList item for curItemUI's weapon is switched on if it is inactive in
        // the hierarchy.
        if (preItem.weaponInfo.id != curItemUI.weaponInfo.id)
        {
            Dictionary<WeaponType, List<GameObject>>.Enumerator enumerator = typeList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                KeyValuePair<WeaponType, List<GameObject>> current = enumerator.Current;
                for (int i = 0; i < current.Value.Count; i++)
                {
                    if (current.Value[i].GetComponent<BackpackItemUI>().weaponInfo.id == curItemUI.weaponInfo.id)
                    {
                        GameObject gameObject = current.Value[i].GetComponent<BackpackItemUI>().useWeaponBtn.gameObject;
                        if (!gameObject.activeInHierarchy)
                        {
                            gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
        // The main camera is turned back on only when StageMgr's leavel is above 0.
        if (Singleton<StageMgr>.Instance.leavel > 0)
        {
            Global.GetMgr<SceneRoot>().SetMainCameraActive(true);
        }
    }

    /// <summary>
    /// Applies a new unlock: tells the player if one exists, hides both tab red points, re-clicks
    /// the current item, and with leavel above 0 reloads player data and the main camera.
    /// </summary>
    public void OnPurchaseSuccess(WeaponDefine currWeapon)
    {
        if (Singleton<BoyCharacter>.Instance.player != null)
        {
            Singleton<BoyCharacter>.Instance.player.OnUnLockWeapon(currWeapon.id);
        }
        if (point_rifle.activeSelf)
        {
            point_rifle.SetActive(false);
        }
        if (point_shotGun.activeSelf)
        {
            point_shotGun.SetActive(false);
        }
        if (curItemUI != null)
        {
            curItemUI.OnBtnClick();
        }
        if (Singleton<StageMgr>.Instance.leavel > 0)
        {
            Singleton<MessageListenerMgr>.Instance.SendMessage(RespondType.InitPlayerData);
            Global.GetMgr<SceneRoot>().SetMainCameraActive(true);
        }
        // A purchase also resets the ad-view counter that CheckRandomAd uses as a key.
        LocalSaveModule.HasLookAdCount = 0;
    }

    // The purchase panel closed: it hides, and a type still without a current item gets one.
    private void OnPurchaseClose()
    {
        purchaseSuss.gameObject.SetActive(false);
        Refresh();
    }

    /// <summary>
    /// Buys currWeapon with coins. If coins are short, only the no-coin tip shows and nothing else
    /// changes.
    /// </summary>
    public void OnPurchase(WeaponDefine currWeapon)
    {
        if (LocalSaveModule.CurrentGlod < currWeapon.price)
        {
            TipOfNoEnoughCoin(currWeapon);
            return;
        }
        // Example: 500 coins and a price of 300 save 200 and show 200 on the label.
        int num = LocalSaveModule.CurrentGlod - currWeapon.price;
        if (LocalSaveModule.CurrentGlod >= currWeapon.price)
        {
            LocalSaveModule.CurrentGlod = num;
            text_Coins.text = num.ToString();
            S_AudioCenter.m_Instance.Play("Sfx_Win", AudioID.Ui, true, false, default(Vector3));
            Singleton<MessageListenerMgr>.Instance.SendMessage(RespondType.AddCoin);
            Tracking.Track("backpack_coin_BuyWeapon");
        }
        // The success panel shows the sprite at WeaponDefine/ plus the id, the name and the brief
        // description before Init.
        purchaseSuss.gunImg.sprite = Resources.Load<Sprite>("WeaponDefine/" + currWeapon.id);
        purchaseSuss.gunNameTxt.text = currWeapon.name;
        purchaseSuss.gunDescribeTxt.text = currWeapon.briefDescription;
        purchaseSuss.gameObject.SetActive(true);
        purchaseSuss.Init(currWeapon);
        // WeaponC2WUnlockIndex must contain the id, or the indexer throws KeyNotFoundException.
        Singleton<WebUnlockMgr>.Instance.SubmitChange(WeaponCenter.WeaponC2WUnlockIndex[currWeapon.id]);
        OnPurchaseSuccess(currWeapon);
    }

    /// <summary>
    /// Shows the tip object found under the panel in Start.
    /// </summary>
    private void TipOfNoEnoughCoin(WeaponDefine currWeapon)
    {
        NoEnoughCoin.SetActive(true);
    }

    /// <summary>
    /// Grants adWeapon without coins; a shotgun also saves isShotGunAdReward. The player is told,
    /// the current item is re-clicked if it has the same type, both red points are hidden and the
    /// success panel is shown as in OnPurchase. curItemUI must be set, since its type is compared.
    /// </summary>
    public void OnAdRewardClick()
    {
        WeaponType weaponType = adWeapon.type;
        if (weaponType == WeaponType.ShotGun)
        {
            LocalSaveModule.isShotGunAdReward = true;
            point_shotGun.SetActive(false);
        }
        if (Singleton<BoyCharacter>.Instance.player != null)
        {
            Singleton<BoyCharacter>.Instance.player.OnUnLockWeapon(adWeapon.id);
        }
        if (adWeapon.type == curItemUI.weaponInfo.type)
        {
            curItemUI.StopPoint();
            curItemUI.OnBtnClick();
        }
        if (point_rifle.activeSelf)
        {
            point_rifle.SetActive(false);
        }
        if (point_shotGun.activeSelf)
        {
            point_shotGun.SetActive(false);
        }
        WeaponDefine currWeapon = adWeapon;
        S_AudioCenter.m_Instance.Play("Sfx_Win", AudioID.Ui, true, false, default(Vector3));
        purchaseSuss.gunImg.sprite = Resources.Load<Sprite>("WeaponDefine/" + currWeapon.id);
        purchaseSuss.gunNameTxt.text = currWeapon.name;
        purchaseSuss.gunDescribeTxt.text = currWeapon.briefDescription;
        purchaseSuss.gameObject.SetActive(true);
        purchaseSuss.Init(currWeapon);
        Singleton<WebUnlockMgr>.Instance.SubmitChange(WeaponCenter.WeaponC2WUnlockIndex[currWeapon.id]);
        // Resets the counter as OnPurchaseSuccess does; this path does not call OnPurchaseSuccess.
        LocalSaveModule.HasLookAdCount = 0;
    }

    /// <summary>
    /// Returns 1 when the DAY_WEAPON_AD pref is nonzero. Otherwise it returns
    /// WeaponCenter.adRewardWeapon for the current ad-view count; with no entry for that count it
    /// resets the count to 0 and returns 0.
    /// </summary>
    private int CheckRandomAd()
    {
        int result = 0;
        int hasLookAdCount = LocalSaveModule.HasLookAdCount;
        if (!WatchedDayAdReward())
        {
            result = 1;
        }
        else if (WeaponCenter.adRewardWeapon.TryGetValue(hasLookAdCount, out var value))
        {
            result = value;
        }
        else
        {
            LocalSaveModule.HasLookAdCount = 0;
        }
        return result;
    }

    /// <summary>
    /// True while the pref is 0 or unset.
    /// </summary>
    private bool WatchedDayAdReward()
    {
        return PlayerPrefs.GetInt("DAY_WEAPON_AD", 0) == 0;
    }

    /// <summary>
    /// Pools the weapons of adWeaponsRange keys 1 to 9 except curCount, draws two via GetWeapons
    /// and returns the id of one of them. Every key from 1 to 9 other than curCount must exist, or
    /// the indexer throws.
    /// </summary>
    private int RandomAd(int curCount)
    {
        Dictionary<int, List<WeaponDefine>> adWeaponsRange = Singleton<WeaponCenter>.Instance.adWeaponsRange;
        List<WeaponDefine> mWeapons = new List<WeaponDefine>();
        for (int i = 1; i < 10; i++)
        {
            if (i != curCount)
            {
                foreach (WeaponDefine item in adWeaponsRange[i])
                {
                    mWeapons.Add(item);
                }
            }
        }
        List<WeaponDefine> weapons = GetWeapons(2, mWeapons);
        int randomWeapon = GetRandomWeapon(weapons);
        // Random.Range with int bounds excludes the upper one, so the index is below Count when
        // the list has entries; an empty list gives index 0 and the method returns 0.
        if (randomWeapon < weapons.Count)
        {
            return weapons[randomWeapon].id;
        }
        return 0;
    }

    private int GetRandomWeapon(List<WeaponDefine> mWeapons)
    {
        return UnityEngine.Random.Range(0, mWeapons.Count);
    }

    /// <summary>
    /// Returns null as soon as any type has no current item. Otherwise it removes entries matching
    /// a current item's weapon id from mWeapons, which the caller owns, then draws count entries at
    /// random with replacement, so one weapon can appear twice.
    /// </summary>
    private List<WeaponDefine> GetWeapons(int count, List<WeaponDefine> mWeapons)
    {
        List<WeaponDefine> list = new List<WeaponDefine>();
        BackpackItemUI value = null;
        Dictionary<WeaponType, BackpackItemUI>.Enumerator enumerator = curItemUiDic.GetEnumerator();
        while (enumerator.MoveNext())
        {
            KeyValuePair<WeaponType, BackpackItemUI> current = enumerator.Current;
            curItemUiDic.TryGetValue(current.Key, out value);
            if (value != null)
            {
                for (int i = 0; i < mWeapons.Count; i++)
                {
                    if (mWeapons[i].id == value.weaponInfo.id)
                    {
                        mWeapons.Remove(mWeapons[i]);
                    }
                }
                continue;
            }
            return null;
        }
        for (int j = 0; j < count; j++)
        {
            int index = UnityEngine.Random.Range(0, mWeapons.Count);
            list.Add(mWeapons[index]);
        }
        return list;
    }
}
