/*
 * Runs the weapon shop's two tabs, rifle and shotgun. A tab click or WeaponShopInit toggles the
 * tab backgrounds, selection marks and property panels. It then calls InitWeaponModel, which
 * builds that type's item rows the first time and swaps which type's container under content is
 * visible. Rows are created once per type from the UI/WeaponItemUI resource and are kept per type
 * in typeList and per weapon id in itemDic, while preType tracks the last shown type. Start wires
 * the buttons and opens the rifle tab; OnDestroy clears the per-type list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

//武器库
public class WeaponTypeManager : MonoBehaviour
{
    [SerializeField]
    private Button btn_Riflt = null;
    [SerializeField]
    private Button btn_Shotgun = null;

    [SerializeField]
    private GameObject go_Riflt = null;
    [SerializeField]
    private GameObject select_Riflt = null;
    [SerializeField]
    private GameObject go_ShotGun = null;
    [SerializeField]
    private GameObject select_ShotGun = null;
    [SerializeField]
    private RectTransform content = null;

    /// <summary>
    /// A key being present marks a type whose rows were built; each list holds that type's row
    /// objects.
    /// </summary>
    private Dictionary<Global.WeaponType, List<GameObject>> typeList = null;
    [HideInInspector]
    public Dictionary<int, WeaponItemUI> itemDic = null;
    public WeaponShopPanel shopPanel = null;
    /// <summary>
    /// Last shown type; before any choice it holds the enum's default value 0.
    /// </summary>
    private Global.WeaponType preType;

    [SerializeField]
    private GameObject rifleProperties = null;//枪 攻击属性
    [SerializeField]
    private GameObject riflePropertiesTxt = null;
    [SerializeField]
    private GameObject shotGunProperties = null;//弹 攻击属性
    [SerializeField]
    private GameObject shotGunPropertiesTxt = null;

    [SerializeField]
    private Image changeBullet = null;//子弹替换
    [SerializeField]
    private Image bulletSpeed = null;//子弹速度
    [SerializeField]
    private Image sightDistance = null;//视距
    [SerializeField]
    private Image chamberCapacity = null;//弹匣容量
    [SerializeField]
    private Image AttackRange = null;//攻击范围

    [SerializeField]
    private Sprite changeBullet_CN = null;
    [SerializeField]
    private Sprite bulletSpeed_CN = null;
    [SerializeField]
    private Sprite sightDistance_CN = null;
    [SerializeField]
    private Sprite chamberCapacity_CN = null;
    [SerializeField]
    private Sprite AttackRange_CN = null;

    private void Start()
    {
        btn_Riflt.onClick.AddListener(OnChooseRiflt);
        btn_Shotgun.onClick.AddListener(OnChooseShotGun);
        // Opens the rifle tab when the panel starts, so rifle rows are built first.
        OnChooseRiflt();
    }

    //初始化属性图标
    private void SetLanguage()
    {
        if (LanguageMgr.currLanguage == Language.Chinese)
        {

        }
    }

    void OnChooseRiflt()
    {
        // Both tab buttons stop taking raycasts; SetDisable turns them back on.
        btn_Riflt.image.raycastTarget = false;
        btn_Shotgun.image.raycastTarget = false;

        go_Riflt.SetActive(true);
        select_Riflt.SetActive(true);
        go_ShotGun.SetActive(false);
        select_ShotGun.SetActive(false);

        PropertiesShow(true);
        InitWeaponModel(Global.WeaponType.RIFLE);
    }

    void OnChooseShotGun()
    {
        btn_Riflt.image.raycastTarget = false;
        btn_Shotgun.image.raycastTarget = false;

        go_Riflt.SetActive(false);
        select_Riflt.SetActive(false);
        go_ShotGun.SetActive(true);
        select_ShotGun.SetActive(true);

        PropertiesShow(false);
        InitWeaponModel(Global.WeaponType.SHOTGUN);
    }

    //武器种类初始化
    public void WeaponShopInit(Global.WeaponType type)
    {
        // Types other than RIFLE and SHOTGUN change nothing.
        switch (type)
        {
            case Global.WeaponType.RIFLE:
                OnChooseRiflt();
                break;
            case Global.WeaponType.SHOTGUN:
                OnChooseShotGun();
                break;
        }
    }

    //属性面板显示
    void PropertiesShow(bool isRifle)
    {
        // True shows the rifle panel and text, false shows the shotgun ones, so the two sets are
        // never shown together.
        if (isRifle)
        {
            rifleProperties.SetActive(true);
            riflePropertiesTxt.SetActive(true);
            shotGunProperties.SetActive(false);
            shotGunPropertiesTxt.SetActive(false);
        }
        else
        {
            rifleProperties.SetActive(false);
            riflePropertiesTxt.SetActive(false);
            shotGunProperties.SetActive(true);
            shotGunPropertiesTxt.SetActive(true);
        }
    }

    private IEnumerator SetWeaponType(Global.WeaponType type)
    {
        // content must have a child named exactly like the enum member, such as RIFLE; the
        // previous type's child is optional and is skipped when not found.
        Transform selectTran = content.transform.Find(type.ToString());
        Transform preTran = content.transform.Find(preType.ToString());
        // Scale, not active state, shows or hides a type container: 1 shows it and 0 collapses it.
        selectTran.localScale = Vector3.one;
        if (preTran != null)
            preTran.localScale = Vector3.zero;
        // The layout is rebuilt after a short wait that follows the scale change, so the content
        // size matches the container now shown.
        yield return new WaitForSeconds(0.01f);
        LayoutRebuilder.ForceRebuildLayoutImmediate(content.GetComponent<RectTransform>());
    }

    // The shop's weapons of the type, in shop order.
    private List<int> GetTypeWeapons(Global.WeaponType type) {
        // Filters the WeaponCenter list by type and keeps its order, so rows appear in that order;
        // an empty result builds no rows.
        List<int> list = Singleton<WeaponCenter>.Instance.weaponList.Where(w => w.type == type).Select(w => w.id).ToList();
        return list;
    }

    private void InitWeaponModel(Global.WeaponType type)
    {
        if (itemDic == null)
            itemDic = new Dictionary<int, WeaponItemUI>();
        if (typeList == null)
            typeList = new Dictionary<Global.WeaponType, List<GameObject>>();
        // A type's items are made once, under its child of content.
        if (!typeList.ContainsKey(type))
        {
            typeList[type] = new List<GameObject>();
            // The prefab is loaded only when a type is built for the first time.
            GameObject prefab = Resources.Load<GameObject>("UI/WeaponItemUI");
            foreach (int id in GetTypeWeapons(type))
            {
                // Each row is parented to its type's child of content, so scaling that child shows
                // or hides the whole group.
                WeaponItemUI item = Instantiate(prefab, content.transform.Find(type.ToString())).GetComponent<WeaponItemUI>();
                item.weaponId = id;
                item.InitializeData();
                itemDic[id] = item;
                typeList[type].Add(item.gameObject);
            }
        }

        // The swap runs only when the type changes. If the first type chosen equals preType's
        // default, no coroutine runs and both containers keep their scene scale.
        if (type != preType) {
            StartCoroutine(SetWeaponType(type));
        }
        preType = type;
    }

    private void SetDisable()
    {
        btn_Riflt.image.raycastTarget = true;
        btn_Shotgun.image.raycastTarget = true;
    }

    /// <summary>
    /// Toggles only the tab backgrounds, not the selection marks or property panels.
    /// </summary>
    private void SetClickBg(Global.WeaponType type)
    {
        switch (type)
        {
            case Global.WeaponType.RIFLE:
                go_Riflt.SetActive(true);
                go_ShotGun.SetActive(false);
                break;
            case Global.WeaponType.SHOTGUN:
                go_Riflt.SetActive(false);
                go_ShotGun.SetActive(true);
                break;
        }
    }

    private void OnClear()
    {
        // Only typeList is dropped; itemDic and the created rows remain, and a later
        // InitWeaponModel for a type would build its rows again.
        if (typeList != null) {
            typeList.Clear();
            typeList = null;
        }
    }

    private void OnDestroy()
    {
        shopPanel = null;
        OnClear();
    }
}
