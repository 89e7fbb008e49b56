/*
 * Runs the weapon selection page. Start calls OnInit, which wires the buttons and builds
 * weaponList from the owned ids in ascending order plus the next weapon on sale. OnInit then
 * creates one model per id under this panel and hands the in-use weapon's index to scrollView3D,
 * with OnPageChanged as the page callback. OnPageChanged decides which of the Enter, Equip or
 * Purchase buttons shows, recolours the models and records preIndex. Equip, purchase and
 * RefreshAttriState later read preIndex as the selected entry. A successful purchase equips the
 * weapon and goes on into the fight through OnClickBtnEnter.
 */
using System.Collections.Generic;
using System.Linq;
using AW.Common;
using quarolio;
using UnityEngine;
using UnityEngine.UI;
using UObject = UnityEngine.Object;

/// <summary>
/// 主页面
/// </summary>
public class PracticeMainPanel : MonoBehaviour
{
    [SerializeField] private Button btnPurchase, btnEquip, btnEnter;

    [SerializeField] private GameObject btnLock, goBtn, goProperty;

    [SerializeField] private Text coins;

    [HideInInspector] public quarolio.WeaponDefine curWeapon;

    /// <summary>
    /// Holds the action button currently shown, so the next state change can hide it before another
    /// button is shown.
    /// </summary>
    private GameObject preBtnState;

    [SerializeField] private Transform pointTrans; // 武器展示点

    private WeaponAttributeItem[] attributeItemArray;
    /// <summary>
    /// Filled in OnInit, after which weaponList refers to this same list, so mWeapon.Count and
    /// weaponList.Count always match.
    /// </summary>
    private List<int> mWeapon;
    /// <summary>
    /// Holds the ids shown in the scroll view. Its indexes match weaponModelList and the page index
    /// that OnPageChanged receives.
    /// </summary>
    private List<int> weaponList;
    public float clearanceDistance; // 武器间距
    [SerializeField] private SpriteRenderer btn_left, btn_right;
    private Canvas mCanvas;
    [SerializeField] private Text weaponName; // 武器名称
    [SerializeField] private Text curLevel; // 武器当前等级

    private List<GameObject> weaponModelList = null;
    /// <summary>
    /// Stays -1 until OnPageChanged first records a page. ResetWeaponRot ignores -1, but equip,
    /// purchase and RefreshAttriState index weaponList with this value.
    /// </summary>
    private int preIndex = -1;
    [SerializeField] private Button btn_Back;
    [SerializeField] private Text curWepaonPrice;

    [HideInInspector] public Camera mCamera;
    private ScrollView3DUtil scrollView3D;

    /// <summary>
    /// 参考初始化进去的点的偏移
    /// </summary>
    private float offset;

    private GameObject goFx_1, goFx_2;
    public GameObject fingerGuide;

    private GameObject mFinger;

    private Coroutine mCall;
    public Animation enterAnim;
    public Button btn_DailyGold;
    public Transform dailyParent;

    [SerializeField]
    private GameObject topRight;

    [SerializeField]
    private Button btn_Shop;

    private void Start()
    {
        
        OnInit();
    }

   
    /// <summary>
    /// 初始化数值
    /// </summary>
    private void OnInit()
    {
        GameClient.Instance.OnTriggerEvent(Trigger.Main);
        mCamera = Camera.main;
        btnEnter.onClick.AddListener(OnClickBtnEnter);
        btnEquip.onClick.AddListener(OnClickBtnEquip);
        btnPurchase.onClick.AddListener(OnClickBtnPurchase);
        btn_Shop.onClick.AddListener(OnClickShopBtn);
        btn_Back.onClick.AddListener(OnClickBack);
        btn_DailyGold.onClick.AddListener(OnClickDailyGold);
        coins.text = PlayerData.Eg().ToString();

        
        var preGS = GameMain.gs.GetPreGameStatus();

        mCanvas = GetComponent<Canvas>();

        var (screenWidth, screenHeight) = AdapterScreen.ScreenSize();

        HeroRushLog.i("屏幕尺寸", screenWidth, screenHeight);

        var (worldWidth, worldHeight) = AdapterScreen.ScreenToWorldSize(mCamera, screenWidth, screenHeight);

        HeroRushLog.i("世界坐标尺寸", worldWidth, worldHeight);

        GameMain.gs.EnterGameStatus(GameStatus.PracticeMain);

        weaponList = PlayerData.GetWeaponList();
        mWeapon = new List<int>();
        // Sorted ascending so that the on-sale weapon appended after the loop ends up last.
        weaponList.Sort();
        var maxWeaponId = PlayerData.weaponDataManager.maxWeaponId;

        VL.L(VLogType.Test, "maxWeaponId", maxWeaponId);
        //先遍历从小到大的顺序

        for (var i = 0; i <= weaponList.Count; i++)
            if (i == weaponList.Count)
            {
                // The weapon on sale next; none when every weapon is had.
                if (PlayerData.weaponDataManager.dictOfWeapons.ContainsKey(maxWeaponId + 1))
                    mWeapon.Add(maxWeaponId + 1);
            }
            else
                mWeapon.Add(weaponList[i]);

        // weaponList is now the sorted ids plus the one on sale, maxWeaponId + 1. For example,
        // owned [3,1,2] with max 5 gives [1,2,3,6].
        weaponList.Clear();
        // From here on, weaponList and mWeapon name one list.
        weaponList = mWeapon;

        VL.L(VLogType.Test, "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA");
        for (var i = 0; i < weaponList.Count; i++) VL.L(VLogType.Test, weaponList[i]);

        PlayerData.UpdateWeaponState(quarolio.data.WeaponState.Inactive);
        // Needs an object tagged ScrollView that carries a ScrollView3DUtil.
        scrollView3D = GameObject.FindGameObjectWithTag("ScrollView").GetComponent<ScrollView3DUtil>();
        var weaponId = PlayerData.weaponDataManager.GetCurWaponId();
        // Plays the click sound and logs the weapon-open analytics event, with -1 as the weapon.
        OnClickButton();
        // Models are built before the scroll view is set up, so weaponModelList is already filled
        // when OnPageChanged indexes into it.
        InitWeaponModel();
        // IndexOf gives -1 when the in-use id is missing from the list, and that value goes
        // straight to Init. The second argument is the last index; for example, four ids give 3.
        var index = weaponList.IndexOf(weaponId);
        scrollView3D.Init(index, mWeapon.Count - 1, OnPageChanged);
    }


    /// <summary>
    /// 打开商店
    /// </summary>
    private void OnClickShopBtn()
    {
        AudioManager.OnClickButton();
        // When ObserveBydTime is false, CareerGiveId runs before the purchase panel opens.
        if (!GameUtil.ObserveBydTime())
        {
            PlayerData.CareerGiveId(7002);
        }
        PopUpManager.ShowIAPPanel(0);
    }

    public void CheckShopBtn()
    {
        // The shop and daily gold buttons both follow the same ShopIcon flag.
        btn_Shop.gameObject.SetActive(GameVars.introduce.ShopIcon);
        btn_DailyGold.gameObject.SetActive(GameVars.introduce.ShopIcon);
        var img = btn_Shop.GetComponent<Image>();
        // Uses the same ObserveBydTime check as OnClickShopBtn to choose the shop button's sprite.
        if(!GameUtil.ObserveBydTime())
        {
            img.sprite = GameRes.GetSprite("prac_0017_shopping");

        }
        else
        {
            img.sprite = GameRes.GetSprite("prac_0018_shopping 2");

        }
    }

   



    /// <summary>
    /// 每日10金币
    /// </summary>
    private void CheckDailyGoldShow()
    {
        // Players with a CareerNum of 2 or less see neither the daily gold panel nor its button.
        if (GameStatusManager.Instance.CareerNum <= 2)
        {
            dailyParent.gameObject.SetActive(false);
            btn_DailyGold.gameObject.SetActive(false);
            return;
        }
        else
        {
            btn_DailyGold.gameObject.SetActive(true);
        }

        // The label shows the gold collected so far against 100, for example "30/100".
        btn_DailyGold.transform.Find("Text").GetComponent <Text>().text = GameVars.KDailyGoldCount.ToString() + "/100";

        //每日免费十金币逻辑
        var thisDay = System.DateTime.Now.ToString("yyMMdd");
        // Today's views are counted under Kview10Free plus the yyMMdd date, so the count starts
        // again at 0 on a new day. Once it reaches KDailyGoldNum, the daily panel hides.
        if (PlayerPrefs.GetInt(Const.Kview10Free + thisDay, 0) >= GameVars.KDailyGoldNum)
            dailyParent.gameObject.SetActive(false);
    }


    // 看广告领每日金币: after the ad, the gold of today's view is paid, and the view counted
    private void OnClickDailyGold()
    {
        AudioManager.OnClickButton();
        // When the ad manager says the daily gold ad cannot play, nothing happens.
        if (!ixdato.CSAdManager.Instance.CanPlayDailyGoldAD())
            return;
        SDKManager.instance.ShowRewardVideo("DailyGold", delegate (bool success, string reward, int amount)
        {
            if (!success)
                return;
            var thisDay = System.DateTime.Now.ToString("yyMMdd");
            var gold = ixdato.CSAdManager.Instance.GetDailyGold(10);
            AW.Game.GameData.Instance.dayWithAD++;
            AW.Game.GameData.Instance.dayWithADTime = System.DateTimeOffset.Now.ToUnixTimeSeconds();
            ixdato.CSDataMgr.Instance.SetGameData();
            // Adds one to today's view counter, which CheckDailyGoldShow compares against the
            // daily limit.
            PlayerPrefs.SetInt(Const.Kview10Free + thisDay, PlayerPrefs.GetInt(Const.Kview10Free + thisDay, 0) + 1);
            GameVars.KDailyGoldCount += gold;
            // The gold goes to the current player and is saved. The coin label is then reread from
            // PlayerData.Eg, and the visibility check runs again so the panel hides when today's
            // limit is reached.
            DataManager.Manager<PlayerManager>().GetCurPlayer().Coins += gold;
            DataManager.Manager<PlayerManager>().Save();
            coins.text = PlayerData.Eg().ToString();
            CheckDailyGoldShow();
        }, true);
    }

    public void HideDailyGold()
    {
        if(dailyParent.gameObject.activeInHierarchy)
        {
            dailyParent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The back button's parent, the scroll view, the button group and both arrows toggle with an
    /// animation. topRight and the Footer's BottomLeft child switch directly, so an object tagged
    /// Footer with a BottomLeft child must exist.
    /// </summary>
    public void ShowWeaponList(bool flag)
    {
        

        ProUtil.SetShowAnim(btn_Back.transform.parent.gameObject, flag);
        ProUtil.SetShowAnim(scrollView3D.gameObject, flag);

        ProUtil.SetShowAnim(goBtn, flag);

        ProUtil.SetShowAnim(btn_right.gameObject, flag);
        ProUtil.SetShowAnim(btn_left.gameObject, flag);

        ProUtil.SetGOActive(topRight, flag);

        ProUtil.SetGOActive(GameObject.FindGameObjectWithTag("Footer").transform.Find("BottomLeft").gameObject, flag);
    


    }

    private void OnEnterAnimEnd()
    {
        enterAnim.Stop();
        // Clicks the scroll view on the recorded page again before the guide and daily gold checks
        // run.
        scrollView3D.OnClickButton(preIndex);
        HandleGuide();
        CheckDailyGoldShow();
    }

    /// <summary>
    /// 处理指引页面
    /// </summary>
    private void HandleGuide()
    {
        // The finger is hidden first, so it only shows when the current step is KEnterMains.
        fingerGuide.SetActive(false);
        var step = PlayerData.mGuideData.GetCurStep();
        var fingerPos = fingerGuide.transform.position;
        if (step != null)
            switch (step.Type)
            {
                case Const.KEnterMains: //出入主页会打开
                    // Unique[0] and Unique[1] give the x and y position with z unchanged, and
                    // Unique[2] gives the z rotation in degrees.
                    fingerGuide.transform.position = new Vector3(step.Unique[0], step.Unique[1], fingerPos.z);
                    fingerGuide.SetActive(true);
                    var rotation = fingerGuide.transform.rotation.eulerAngles;
                    rotation.z = step.Unique[2];
                    fingerGuide.transform.localRotation = Quaternion.Euler(rotation);
                    

                    break;
                default:
                    fingerGuide.SetActive(false);
                    break;
            }
    }

    // Entering ends the finger's step: it is saved as done and the finger hides.
    public void ChangeGuide()
    {
        // The saved guide is reset to None only when it is FingerEnter. The finger hides in every
        // case.
        var player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        if (player.Guide == quarolio.data.Guide.FingerEnter)
        {
            player.Guide = quarolio.data.Guide.None;
            DataManager.Manager<PlayerManager>().Save();
        }
        EndGuide();
    }
    
    public void EndGuide()
    {
        fingerGuide.SetActive(false);
    }
    

    private void OnDestroy()
    {
        weaponModelList = null;
    }

    /// <summary>
    /// 创建武器模型
    /// </summary>
    private void InitWeaponModel()
    {
        // 已经拥有的武器
        weaponModelList = new List<GameObject>();

        var cout = weaponList.Count;
        for (var i = 0; i < cout; i++)
        {
            var go = CreatWeapons(weaponList[i]);
            if (go == null) continue;
            weaponModelList.Add(go);
        }

        // During OnInit preIndex is still -1 when this click is made.
        scrollView3D.OnClickButton(preIndex);
    }

    private GameObject CreatWeapons(int id)
    {
        var weaponCtrl = quarolio.SharedConfigManager.weaponctrl.WeaponCtrlEntry[id];
        // An empty holder named after the id wraps the model and is parented to this panel.
        // ResetWeaponRot and SetWeaponState rely on each holder's child 0 being the model.
        var weapon = new GameObject(id.ToString());
        HeroRushLog.e("武器名称");
        // The model prefab must contain show/bg, show/weapon, show/ps_1 and show/ps_2.
        var weaponModel = GameRes.Instantiate(weaponCtrl.srcName);
        HeroRushLog.e("武器名称" + weaponCtrl.srcName.ToString());
        var weaponBg = quarolio.transformEx.go(weaponModel, "show/bg").GetComponent<SpriteRenderer>();
        var weaponRender = quarolio.transformEx.go(weaponModel, "show/weapon").GetComponent<SpriteRenderer>();
        var ps1 = quarolio.transformEx.go(weaponModel, "show/ps_1").GetComponent<ParticleSystem>();
        var ps2 = quarolio.transformEx.go(weaponModel, "show/ps_2").GetComponent<ParticleSystem>();
        weaponRender.sprite = GameRes.GetSprite(weaponCtrl.skin);
        // Background, sprite and both particle systems take the sorting layer of fingerGuide's parent,
        // so they draw on one layer.
        weaponBg.sortingLayerName = fingerGuide.transform.parent.GetComponent<SpriteRenderer>().sortingLayerName;
        weaponRender.sortingLayerName = fingerGuide.transform.parent.GetComponent<SpriteRenderer>().sortingLayerName;
        ps1.GetComponent<Renderer>().sortingLayerName = weaponRender.sortingLayerName;
        ps2.GetComponent<Renderer>().sortingLayerName = weaponRender.sortingLayerName;
        weaponModel.transform.parent = weapon.transform;
        weapon.transform.parent = transform;
        weapon.transform.localRotation = Quaternion.identity;
        return weapon;
    }

    public void SetCoins()
    {
        // Sorts every configured weapon by price and shows the price of the cheapest one missing
        // from dictStateOfWeapons, whichever weapon is centred. The price is red when the balance
        // is below it. For example, with unowned prices 100 and 200 and 150 coins, it shows 100 in
        // white.
        var skins = new List<quarolio.WeaponDefine>(SharedConfigManager.weaponctrl.WeaponCtrlEntry.Values)
                    .OrderBy(p => p.price);
        var useCoin = PlayerData.Eg();
        foreach (var key in skins)
            if (!PlayerData.weaponDataManager.dictStateOfWeapons.ContainsKey(key.id))
            {
                curWepaonPrice.text = key.price.ToString();
                curWepaonPrice.color = useCoin < key.price ? Color.red : Color.white;
                break;
            }
    }

    public void OnClickButton()
    {
        AudioManager.OnClickButton();
        var data = new Dictionary<string, object>
        {
            { FirebaseAnalyticsManager.DATA_LEVEL_NUM, GameVars.AnalyticsLevel },
            { FirebaseAnalyticsManager.DATA_WEAPON, -1 }
        };
        FirebaseAnalyticsManager.Instance.LogEvent(
            FirebaseAnalyticsManager.EVENT_WEAPON_OPEN,
            data);
    }

    /// <summary>
    /// 左右滑动事件，参数是当前中间显示的武器的索引
    /// </summary>
    /// <param name="index"></param>
    private void OnPageChanged(int index)
    {
        // The page index picks the id. The in-use weapon always gets Enter, and any other weapon
        // gets whatever GetButtonState returns.
        var id = weaponList[index];
        curWeapon = quarolio.SharedConfigManager.weaponctrl.WeaponCtrlEntry[id];
        // 更改UI
        var state = weaponList[index] == PlayerData.weaponDataManager.GetCurWaponId()
            ? quarolio.PlayerBtnState.Enter
            : PlayerData.GetButtonState(weaponList[index]);

        ProUtil.SetGOActive(preBtnState, false);

        // Exactly one of the three buttons stays active, matching the state.
        btnEnter.gameObject.SetActive(state == quarolio.PlayerBtnState.Enter);
        btnEquip.gameObject.SetActive(state == quarolio.PlayerBtnState.Equip);
        btnPurchase.gameObject.SetActive(state == quarolio.PlayerBtnState.Purchase);

        switch (state)
        {
            case quarolio.PlayerBtnState.Enter:
                preBtnState = btnEnter.gameObject;
                // The Enter state also shows the enterAnim object.
                enterAnim.gameObject.SetActive(true);
                break;
            case quarolio.PlayerBtnState.Purchase:
                preBtnState = btnPurchase.gameObject;
                btnPurchase.gameObject.SetActive(true);
                // Refreshes the price label when the purchase button is showing.
                SetCoins();
                break;
            default:
                preBtnState = btnEquip.gameObject;

                btnEquip.gameObject.SetActive(true);
                break;
        }

        // 对应的武器显示
        if (preIndex == index)
        {
            // When the same page is reported again, only index 0 refreshes its name, level and
            // attributes. Any other repeated index returns after the buttons have updated.
            if(preIndex != 0)
                return;
            weaponName.text = curWeapon.name;
            // 等级
            var weaponData = PlayerData.weaponDataManager.dictOfWeapons[curWeapon.id];
            HeroRushLog.i("!!!!!!", curWeapon.id, weaponData.level);
            curLevel.text = weaponData.level.ToString();

            // 刷新属性值
            RefreshAttriState();
            return;
        }

        // 上一个武器移动复位
        ResetWeaponRot(preIndex);

        // 当前武器的变色
        SetWeaponState(index, 1, state == quarolio.PlayerBtnState.Enter ? false : true);

        // OnInit adds the on-sale id only when dictOfWeapons holds it, so this lookup also has an
        // entry for that weapon.
        var weaponCtrl = PlayerData.weaponDataManager.dictOfWeapons[id];
        weaponName.text = curWeapon.name;
        // 等级
        curLevel.text = weaponCtrl.level.ToString();

        // preIndex is stored before RefreshAttriState, which reads it.
        preIndex = index;
        // 刷新属性值
        RefreshAttriState();
    }

    /// <summary>
    /// 武器的旋转复位
    /// </summary>
    private void ResetWeaponRot(int index)
    {
        // -1 means no page has been shown yet, so there is nothing to restore.
        if (index < 0) return;

        var weapon = weaponModelList[index].transform.GetChild(0);
        var spriteRenderers = weapon.GetComponentsInChildren<SpriteRenderer>();
        // Lerp with t equal to 1 gives white, which restores the previous model's sprites to full
        // colour.
        foreach (var item in spriteRenderers) item.color = Color.Lerp(Color.black, Color.white, 1);
    }

    /// <summary>
    /// 武器的状态设置
    /// </summary>
    private void SetWeaponState(int index, float ratio, bool canRotate)
    {
        // An index past the last model falls back to the first one.
        if (index >= weaponModelList.Count)
            index = 0;
        var weapon = weaponModelList[index].transform.GetChild(0);
        var spriteRenderers = weapon.GetComponentsInChildren<SpriteRenderer>();
        foreach (var item in spriteRenderers)
        {
            // The ratio blends from black to white: 1 gives full colour, 0 gives black and 0.5
            // gives mid grey.
            item.color = Color.Lerp(Color.black, Color.white, ratio);
        }
    }

    #region //点击系列操作

    /// <summary>
    /// 点击进入
    /// </summary>
    private void OnClickBtnEnter()
    {
        AudioManager.OnClickButton();
        ChangeGuide();

        // PracticeFight is recorded as the previous status before the status switches to it.
        GameMain.gs.EnterPreGameStatus(GameStatus.PracticeFight);
        GameMain.gs.ChangeGameStatus(GameStatus.PracticeFight);
    }

    /// <summary>
    /// 点击装备
    /// </summary>
    private void OnClickBtnEquip()
    {
        AudioManager.OnClickButton();
        

        // Takes the weapon that OnPageChanged last recorded in preIndex.
        var id = weaponList[preIndex];
        curWeapon = quarolio.SharedConfigManager.weaponctrl.WeaponCtrlEntry[id];
        // Saves the chosen id as the weapon in use, so OnPageChanged will give it Enter from now
        // on.
        GameUserData.SetInt(Const.GWCurIndex, curWeapon.id); // 存储当前使用的武器
        // The weapon in use now leads into the fight.
        ProUtil.SetGOActive(preBtnState, false);
        btnEnter.gameObject.SetActive(true);
        preBtnState = btnEnter.gameObject;
    }

    /// <summary>
    /// 点击购买
    /// </summary>
    private void OnClickBtnPurchase()
    {
        AudioManager.OnClickButton();

        var id = weaponList[preIndex];
        curWeapon = SharedConfigManager.weaponctrl.WeaponCtrlEntry[id];


        // OnPurchaseSuccess is passed as the callback that runs once the purchase goes through.
        PlayerData.BuyGoodsCallback<quarolio.WeaponDefine>(curWeapon, OnPurchaseSuccess);
    }


    /// <summary>
    /// 购买成功回调
    /// </summary>
    /// <param name="weapon"></param>
    private void OnPurchaseSuccess(quarolio.WeaponDefine weapon)
    {
        AudioManager.OnPlayFx(Const.soundCoinUsed);

        VL.L(VLogType.None, "OnPurchaseSuccess", weapon.name);

        GameUserData.SetInt(Const.GWCurIndex, weapon.id); // 存储当前使用的武器

        // After saving the bought weapon as current, it is registered with the weapon manager and
        // the fight starts.
        PlayerData.weaponDataManager.OnPut(weapon.id);


        OnClickBtnEnter();
    }
    #endregion

    #region //点击第一个返回按钮

    /// <summary>
    /// 点击返回主界面
    /// </summary>
    private void OnClickBack()
    {
        AudioManager.PlayBtnSound();
        ShowWeaponList(false);
    }

    #endregion

    #region //属性赋值

    /// <summary>
    /// 属性值刷新
    /// </summary>
    public void RefreshAttriState()
    {
        // Needs preIndex to be 0 or more, and shows the level from the recorded weapon's entry.
        var list = PlayerData.weaponDataManager.dictOfWeapons[weaponList[preIndex]].properties;
        curLevel.text = PlayerData.weaponDataManager.dictOfWeapons[weaponList[preIndex]].level.ToString();

        HeroRushLog.i("!!!!!!", weaponList[preIndex], curLevel.text);
    }
    #endregion

    #region //看广告增加属性值

    private void CheckAdEnable()
    {
        HeroRushLog.i("CheckAdEnable" + RewardAdsManager.AdReady().ToString());
        // The arrow buttons show only while a reward ad is ready.
        btn_right.gameObject.SetActive(RewardAdsManager.AdReady());
        btn_left.gameObject.SetActive(RewardAdsManager.AdReady());
    }

    #endregion


    public void OnWeaponUpgradeComplete()
    {
    }

    public void OnUpgradeComPlete()
    {
    }

    public void SetWeaonShowOrHide(bool isShow)
    {
        // The flag works inversely: true hides the scroll view and the button group.
        scrollView3D.gameObject.SetActive(!isShow);
        goBtn.SetActive(!isShow);
    }
}
