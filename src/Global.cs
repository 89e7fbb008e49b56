using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = Engine.Debug;
using Firebase;
using Firebase.Analytics;
using Com;
using Com.MT;
using DG.Tweening;
using Google.Protobuf;
using com.adjust.sdk;
using B1;
using Cinemachine;
using Facebook.Unity;
using Mono.Xml;
using UnityEngine.TestTools;
using Random = UnityEngine.Random;
using UnityEngine.Networking;
using Dic = System.Collections.Generic.Dictionary<string, object>;
using Hashtable = System.Collections.Hashtable;
using WebRequest = UnityEngine.Networking.UnityWebRequest;

public partial class @Global : MonoBehaviour
{
    public static bool isCnVersion {
        get
        {
            return false;
        }
    }
    public static int MaxLevel = 0;

    public static int currLevel
    {
        get
        {
            return _currLevel;
        }
        set
        {
            _currLevel = value;
        }
    }

    public static int assessmentLevel
    {
        get
        {
            return _currLevel;
        }
        set
        {

            if (_currLevel != value) {
                _currLevel = value;
            }
        }
    }

    public static TDGAAccount account;
    public static int returnOfBullet = 0;
    public static string timeStampChange = "";
    public static string physicalVaule = "";
    public static string firstLogin = "";
    public static string rewardMaxLevel = "";
    public static string adRewardTime = "";
    public static string adRewardCount = "";
    public static string adRewardWeapon = "";
    // read field
    public const string _atlasName = "SpriteAtlas/MateIcon";//图集
    public static int physicalStandard = 10;//体力值上限
    public const int DefaultArmID = 1;
    public const int flag = 80;
    public const int LeftArrowScore = 10; //金币小于等于这个分数显示引导

    public static string preScene;

    public static Dictionary<int, int> awardDic = new Dictionary<int, int>();

    // The id of the equipment box (its rate and goods rows).
    public const int EquipBox = 1;

    public enum CurrencyType
    {
        Coin,
        Dollar,
        Diamond,
        RewardAdView, // 获得一次观看激励类型，不用这个判断 是否要检测广告视频
        TalentPoint
    }

    public enum WeaponType
    {
        Riflt = 0, // 步枪
        Sniper = 1, // 狙击枪
        Shotgun = 2, // 霰弹枪
        Machinegun = 3, // 机关枪
        Bow = 20000,
        Crossbow = 30000,
        neo_bullet, // the enter view's award kinds
        neo_range,
        neo_time,
        NORMAL_BOW = 20001, // the arrow's flight waits longer for bows
        METEO_BOW = 20002,
        Pistol = 4, // the backpack's names of the types (BackpackPanelMgr, WeaponTypeManager)
        Rifle = Riflt,
        ShotGun = Shotgun,
        RIFLE = Riflt,
        SHOTGUN = Shotgun,
        // The ad-reward panel's names of the types.
        PISTOL = Pistol,
        RIFILE = Riflt,
        SNIPER = Sniper,
        MACHINEGUN = Machinegun,
        BOW = Bow,
        MELEE = 5,
    }

    public enum WeaponGrade
    {
        C,
        B,
        A,
        S,
        SS,
        SSS,
        // The reward tiles' colour names of the grades.
        WHITE = C,
        GREEN = B,
        BLUE = A,
        PURPLE = S,
        GOLD = SS
    }

    public enum MonsterType
    {
        Enemy,
        Lock,
        Boss,
        Box,
        Blast,//爆炸物
        DeathPlayAni,
        WeaponBox, //瞄准枪械全屏镜头
        ItemBox, //打开道具箱
        Hornet, //马蜂只算一枪
        AttackFly, //攻击扔手雷的僵尸
        Normal,



        //------ new add 为了新的逻辑修改 这里的都不用了 统一换成敌人  因为 伤害值那里在计算的时候读取的表中 ‘部位名称’，‘部位ID’
        N2,	//二号苍蝇
        Zombie,//僵尸
        ZombieBoss//僵尸Boss-弹孔
    }


    public enum Enum_EffectType
    {
        none,
        ReduceWind,			//降低风力效果
        Zoom,				//放大方法
        WinnerBonus,		//胜利方金币加成
        CheerUpBonus,		//被鼓励方金币加成
        WindBreak,			//无视风力效果
        BringTargetClose,	//缩短目标距离
        Power,				//威力增强
        AimingSpeed,    //瞄准速度
        Max
    };



    //0时 ： 10秒 5秒 3秒 
    //1时 ：12.5秒 7.5秒 3秒
    //2时 ： 15秒 10秒 5秒
    public enum Enum_ConstraintType
    {
        Time = 1,		// 锁定目标 时间限制
        Count = 2,		// 锁定目标 次数限制
        Physic = 3,		// 锁定目标 创建后，按实时间倒数 到0秒 销毁敌人
        TimeFruit = 4   //锁定目标 水果激光
    }

    /// <summary> 游戏模式 </summary>
    public enum GameType
    {
        Common,
        CS,
        DungeonExpedition,
        // The challenge modes: single and two-player races, and the practice grounds.
        Single,
        Multi,
        PractiseRush,
        PractiseMelee,
        PractiseJump,
        PractiseRangeJump
    }

    // 地图掉落类型
    public enum RewardedItemType
    {
        WeaponItem,		// 枪
        CurrencyItem
    }


    //effect用到的技能类型  
    public enum MateSkillType
    {
        UnlockCrownPlay = 0,        //解锁皇冠特殊点
        AddGoldsOutput = 1,         //增加金币输出
        AddWindResistance = 2,      //增加风抗性
        AddShootTimes = 3,          //增加射击次数
        RemoveWindNextRound = 4,    //解除下一关风力
    }

    //探险宝箱
    public enum TreasureDropType
    {
        WeaponFragment = 0, //武器碎片
        MateFragment = 1,   //伙伴碎片
    }

    public enum DungonRewardType
    {
        Gold = 0,
        MateFragment = 1, //伙伴碎片
        WeaponFragment = 2, //武器碎片
        TalentPoint = 3, //天赋点
    }


    //兑换王冠或者小星星
    public enum TreasureExchangeType
    {
        Star = 0,
        Crown = 1,
    }

    public enum ProBtnEnum
    {
        BTN_CANCEL, // 收枪
        BTN_HAND, // 伸手
        BTN_PAUSE, // 暂停
        BTN_JUMPATTEND, //跳过
    }

    // 是否是机械
    public static bool NextIsMachine;
    private static int _currLevel = 0;

    [SerializeField]
    private com.adjust.sdk.Adjust m_adjust;
    public static bool hasStartup;
    void Awake()
    {
        hasStartup = false;
        SceneManager.activeSceneChanged += OnSceneChanged;

        MyHttpRequest.GetHttpData<GetResourceAddressReply>(UrlManager.GetResourceAddress, GetResourceAddressRequest.CreateBuilder().Build(), (data) =>
            {
                for (int i = 0; i < data.Configs.Count; ++i) {
                    if (data.Configs[i].AddressType == 1) {
                        CacheData.instance.setResourceUrl(data.Configs[i].Address);
                    } else if (data.Configs[i].AddressType == 2) {
                        CacheData.instance.sethHttpResourceUrl(data.Configs[i].Address);
                    } else if (data.Configs[i].AddressType == 3) {

                        DataManager.APPDATA = MySaveData.AppData.current;

                        if (data.Configs[i].Address == "qudao_test") {
                            DataManager.instance.initEnvironmentToProd(DataManager.ENVIRONMENT.PRODUCT_USE);
                        } else if (data.Configs[i].Address == "tuisong") {
                            DataManager.instance.initEnvironmentToProd(DataManager.ENVIRONMENT.DEV);
                        } else {
                            string status = Convert.ToString(data.Configs[i].Address); // 开关值 0 关闭 1 开启
                            DataManager.instance.initEnvironmentToProd(status == "1" ? DataManager.ENVIRONMENT.PRODUCT_TEST : DataManager.ENVIRONMENT.PRODUCT_USE);
                        }

                        UrlManager.isUse = (DataManager.instance.environment == DataManager.ENVIRONMENT.PRODUCT_USE);


                        if (!NetWorkErrorView.CheckLoginIsRight()) {
                            NetWorkErrorView.OperatePlayfab();
                            return;
                        }

                        //获取初始配置
                        MyHttpRequest.GetHttpData<GetInitResponse>(UrlManager.GetInitData, GetInitRequest.CreateBuilder().Build(), (initData) => {

                            DataManager.instance.Configure(initData);
                            // The player's A/B group is known: the analytics start, and the login is told.
                            InitContrastTest();
                            quarolio.GMS.Instance.Init();
                            quarolio.AWSEvent.LogLogin();

                            // 完成初始化
                            DataManager.instance.InitFinish = true;
                            ReadFinished();

                        });

                    }
                }
            }, (err) => {
            $"GetResourceAddressRequest errorCode == {err.Code}  errorMsg == {err.Msg}".LogError();
        });

        //促活优化(能饱就饱原则)
        XCAccumulatedLogin.Instance.CheckAccumulateLogin();
        FunctionOpenRecord.instance.SetCurrRecord();

        AdWatch.Instance.CheckShowAdTime();
    }


    void OnSceneChanged(Scene prev, Scene curr)
    {
        // game clear on boot
        if (curr.name == Scenes.BOOT && prev.IsValid()) {
            "GAME CLEAR".LogWarning();
            CacheData.instance.ClearAll();
            return;
        }


        // flyAni 暂停背景音播放
        if (prev.IsCurGameSceneName() && curr.name == Scenes.FLYANI) {
            SceneFacade.instance.Collect(null);
        }

        if (curr.IsCurGameSceneName() && prev.name == Scenes.FLYANI) {
            if (CacheData.instance.ShouldPlayAudio()) {
                AudioManager.getInstance().PlayGameMusic("BGM");
            }
        }
    }
    void Start()
    {
        InitFacade();
        InitAnaliticsSystem(true);
    }


    void LoadSplashPanel()
    {
    }

    //货币替换
    public static void ReplacementOfmonetarySystem()
    {
    }

    public static string CurrencyScaleConversion(int count)
    {
        return null;
    }

    void ReadFinished()
    {
        Loader.AtlasMng.instance.start();

        ChallengeManager.instance.InitChallengeData();

        TimerManager.instance.StartTimer();

    }


    AWCore.UnityFacade InitFacade()
    {
        var unity = FooterDisplay.CreateFacade();
        Installed(unity);
        return unity;
    }

    void Installed(AWCore.UnityFacade unity)
    {
        unity.AddListener(Consts.E_SetViewportAlignment, x =>
            {
            });

        unity.AddListener(Consts.E_SetFooterAlignment, x =>
            {
            }
        );
        unity.AddListener(Consts.E_SetDummyMenu, x =>
            {
            }
        );
        unity.AddListener(Consts.E_DelayEnterSceneType, o => {
            if (o.Type == Consts.E_DelayEnterSceneType) {
                SceneFacade.instance.delayEnterType = (int)o.Body;
            }
        });
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus) {
            Engine.Debug.Log("onApplicationPause");
            AudioManager.getInstance().Pause();
            InputMgr.getInstance().dicTouches.Clear();
            TimerManager.instance.ApplicationPause();
            ReportMgr.getIns().ReportEvent();
        } else {
            Engine.Debug.Log("onApplicationReplay");
            quarolio.AWSEvent.LogTickEvent();
            AudioManager.getInstance().ReplayAudio();
            EventCenter.DispatchEvent(Consts.F_ADDVIEW_UPDATE);
        }
    }

    void OnApplicationQuit()
    {
    }

    void InitContrastTest()
    {
        $"testGroups == ".LogWarning();
        foreach (var item in DataManager.instance.playerSaveData.playerContrastTest) {
            $"item {item.Key}  value {item.Value}".LogWarning();
        }
        // The server's group of this test sets the game's A/B flags (none: the control group).
        DataManager.instance.playerSaveData.playerContrastTest.TryGetValue(quarolio.ContrastTest.CONTRAST_TEST_KEY, out int group);
        StartCoroutine(quarolio.ContrastTest.Init(group));
        StartCoroutine(LogContrastTestGroupIdInFB(quarolio.ContrastTest.CONTRAST_TEST_KEY, quarolio.ContrastTest.testGroupId));
    }

    IEnumerator LogContrastTestGroupIdInFB(string contrastTestKey, int testGroupId)
    {
        yield return new WaitWhile(() => (!FB.IsInitialized));
        Dictionary<string, object> dic = new Dictionary<string, object>();
        foreach (var item in DataManager.instance.playerSaveData.playerContrastTest) {
            dic[item.Key] = item.Value.ToString();
        }
        dic["LoginPlayFabId"] = DataManager.instance.LoginPlayFabId;
        FB.LogAppEvent(contrastTestKey, testGroupId, dic);
        FB.LogAppEvent("flb_test");
    }

    // Starts the analytics SDKs (Facebook, Firebase); the splash waits for Facebook before the login.
    void InitAnaliticsSystem(bool enable)
    {
        if (enable) {
            InitFacebook();
            InitFirebase();
        }
    }

    void InitFacebook()
    {
        if (!FB.IsInitialized) {
            // Initialize the Facebook SDK
            FB.Init(OnFBInitialized, OnHideUnity);
        } else {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp();
        }

        # if FACEBOOK_SWITCHING
        FB.Mobile.FetchDeferredAppLinkData((result) => {
            Debug.Log("FetchDeferredAppLinkData result: " + result.RawResult);
        });
        #endif
    }

    void OnFBInitialized()
    {
        Debug.Log("FB inited");
        quarolio.FacebookDeeplink.Check();
    }

    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown) {
            var faceTime = Time.time - Time.realtimeSinceStartup;
            Debug.Log("face " + faceTime);
        } else {
            var faceTime = Time.time - Time.realtimeSinceStartup;
            Debug.Log("face2 " + faceTime);
        }
    }

    void InitFirebase()
    {
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
            {
                var dependencyStatus = task.Result;
            });

        FirebaseApp.LogLevel = LogLevel.Info;
    }

    public static string GetLanguage(int id)
    {
        if (DataManager.instance.StringsConfigsFileHelper.GetData(id) == null) {
            return "";
        }
        // 判断阿拉伯语 (shaped and reversed for display)
        if (DataManager.instance.StringsConfigsFileHelper.GetData(id).ContainsKey("IdsArabic")) {
            string str = DataManager.instance.StringsConfigsFileHelper.GetData(id)["IdsArabic"];
            if (!string.IsNullOrEmpty(str)) {
                return CytoRTLFix.ArabicFixer.Fix(str);
            }
        }

        int localId = (int)DataManager.instance.nowLocalLanguage;

        // 其他语言缺省显示英语，之前为葡萄牙语
        if (!DataManager.instance.StringsConfigsFileHelper.GetData(id).ContainsKey("Languages_" + (int)localId)) {
            localId = (int)DataManager.Language.English;
        }
        return DataManager.instance.StringsConfigsFileHelper.GetData(id)["Languages_" + (int)localId];
    }

    public const string DUNGON_WIN = "DUNGON_WIN";
    public const string DUNGON_FAIL = "DUNGON_FAIL";
    public const string DUNGON_QUIT = "DUNGON_QUIT";

    // Build indexes of the loading scene and of the main menu scene.
    public const int SCENE_GAME_LOADING = 1;
    public const int SCENE_TEST = 2;
}
