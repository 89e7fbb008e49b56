/*
 * Runs a scene UI controller that loads panel prefabs from Resources as children of its own object
 * and keeps them as a stack of path and instance pairs. Open and the id-based OpenUI<T> both build
 * a path under UI/ and pass it to OpenUI(string), which pushes the new panel onto openedUIs;
 * BackUI pops that stack down to a given path. Open also stores each name's arguments in openArgs
 * for the panel to read. Static helpers look up and record mates through DataManager and
 * DBManager. The static instance lookup hands other code the UIManager found in the scene.
 */
using System;
using System.Collections.Generic;
using com.peltano.neo;
using quarolio;
using UnityEngine;
using static Global;
using com.peltano.neo.tool;
	
public class UIManager: MonoBehaviour
{
    // The scene's UI manager, the font of edited texts and the scene canvases (front and back).
    public static UIManager instance
    {
        // Each access searches the loaded scenes again rather than caching. If no active UIManager
        // exists it gives null, so instance and Manager are only usable while one is in the scene.
        get { return FindObjectOfType<UIManager>(); }
    }

    public Font editFont;
    public Canvas mSceneCanvas;
    public Canvas mSceneCanvasBack;

    public static bool IsAdRewardCd;
    public const float AdRewardCountDown = 5f;
    public static int AdRewardCD;
    public static float AdRewardTime;
    public const float mFT = 5f;
    private static float coolingTime;
    public static float CoolingTime { get; }

    public static bool IsAdCountDown;
    public static Action<float> onCoolingToComplete;
    public static Action<float> onAdRewardToComplete;
    private static InterstitialEnterPanel adEnterPanel;
    public static List<int> rewardWeaponList = new List<int>();
    public static int boxRewardAdOpenLV = 7;
    public static bool isHorizontalVersion;
    public static UITips uiTips;
    public static bool isNewCrownSettle = false;
    public static bool isGuideVersion = false;
    public static bool openTargetFlash(int lv)
    {
        bool result = false;

        return result;

    }

    public static bool showPrepareProgress(int lv)
    {
        bool result = false;

        return result;

    }

    public static bool ExecuteGuideAni(int lv)
    {
        bool result = false;
        return result;
    }

    public static void AddGetItem(int count, int itemId, UIGetTips.GetItemType type)
    {

    }



    private void Awake()
    {

    }

    private GameObject NoEnoughCoin;
    private void OnEnterLevel(int stageId)
    {


    }

    private void OnEnterCSLevel(int stageID)
    {



    }

    private static bool IsNewSettleWeapon(int weaponId)
    {
        bool result = false;
        return result;
    }

    private void Start()
    {
    }


    private void Update()
    {

    }

    public static int CurrUseWeapon
    {
        get
        {
            int result = 0;
            return result;
        }
        set
        {
        }
    }

    public static bool CheckReward(quarolio.ChallengeDataDefine challenge)
    {
        bool result = false;
        return result;
    }


    private static string CurrDateTime
    {
        get
        {
            return null;
        }
    }

    public static int RewardExhibitionCount
    {
        get {
            int result = 0;
            return result;
        }
        set
        {
        }
    }
    public static void CancelCurrCoroutine()
    {

    }

    public static int TempCoins
    {
        get
        {
            int result = 0;

            return result;
        }
        set
        {

        }
    }
    public static int TempDiamonds
    {
        get
        {
            int result = 0;



            return result;
        }
        set
        {

        }
    }


    public static bool HasTempCurrency
    {
        get {
            bool result = false;
            return result;
        }
    }

    public static void HandleTempCurrency()
    {



    }

    public static void OnClearCurrency()
    {

    }

    public static void OnPlayInterstitialAd(Action callBack)
    {


    }
    public static bool IsOpenAdRewardFun()
    {
        bool result = false;

        return result;
    }

    private void TipOfNoAd()
    {

    }

    public static void CreatAdBgPanel()
    {



    }

    public static bool IsOpenAdBlock()
    {
        bool result = false;
        return result;
    }

    public static List<int> GetAdRewardWeaponList()
    {
        
        return null;
    }

    public static int GetAdRewardUnlockCount(int weaponId)
    {
        int result = 0;

        return result;
    }

    public static bool IsAdRewardWeapon(int weaponId)
    {
        bool result = false;
        return result;
    }

    public static List<WeaponDefine> GetLuckyDrawList()
    {


        return null;
    }

    public static List<MateEquipmentDefine> GetLuckyEquipmentDrawList()
    {

        return null;
    }
    public static float GetLuckyDrawDollars()
    {
        float result = 0;


        return result;
    }
    public static void CheckGiftPack(List<string> skus)
    {



    }

    // The player's chosen mate when the player has it and its skill is of this type, else null.
    public static GameMateDefine GetGameMateBySkillType(MateSkillType type)
    {
        // The mate is looked up by the current player's selected mate id, so only that one mate
        // can be returned.
        GameMateDefine mate = DBManager.Instance.Tables.GetGameMateByID(DataManager.Manager<PlayerManager>().GetCurPlayer().CurMateSelect);
        // The null check comes first so the field reads never touch a missing mate. The enum is
        // cast to int to match the stored skill type. Ownership is checked last, so an unowned
        // selected mate gives null even when its skill type matches.
        return mate != null && mate.mateSkillType == (int)type && global::neo.MessageRecorder.Instance.GetMateIsHave(mate.ID) ? mate : null;
    }

    // The mate is the player's from now on (saved).
    public static void SetMateOwn(int mateId)
    {
        // The state is written before Save so the saved data already holds the new ownership.
        DataManager.Manager<PlayerManager>().GetCurPlayer().MateStates[mateId] = quarolio.data.MateState.MateOwn;
        DataManager.Manager<PlayerManager>().Save();
    }

    private void OnDestroy()
    {
    }

    public static bool upgradeAdEnable;
    public const int minLevelFlag = 4;
    public static bool isEnterShop;
    
    private static List<int> guideVersionCfg = new List<int>() { 7, 13, 31, 16, 20, 25, 35, 44, 60 };
    public static AdExhibitionUI adExhibitionUI;
    public static List<int> shownWeapons;
    public static UIBookMarkPanel.UIBtnType preBtnType = UIBookMarkPanel.UIBtnType.Null;
    private static List<int> pack_1 = new List<int>() { 1, (int)UI2Tind.None, 1500, 2000, 500, 3, 5, 11, 71, 41, 121, 101 };
    private static List<int> pack_2 = new List<int>() { 1, (int)UI2Tind.None, 3000, 5000, 1000, 4, 6, 15, 81, 51, 131, 111 };
    private static List<int> pack_3 = new List<int>() { 1, (int)UI2Tind.None, 8000, 13000, 3500, 4, 6, 15, 91, 61, 141, 121 };

    public const int defaultRifltId = 81;
    public const int defaultShotGunId = 61;
    public static int machineGunId = 0;
    public static Dictionary<int, UIGetItem> UIGetItems = new Dictionary<int, UIGetItem>();
    
    [HideInInspector] public static Dictionary<int, List<int>> giftPack = new Dictionary<int, List<int>>();

    public static UnityEngine.Coroutine cor = null;
    public static Dictionary<int, int> RewardWeaponDic = new Dictionary<int, int>() { { 0, 1 }, { 1, 11 }, { 2, 21 }, { 3, 31 }, { 4, 41 }, { 5, 51 }, { 6, 61 }, { 7, 71 }, { 8, 81 }, { 9, 91 }, { 10, 111 }, { 11, 121 }, { 12, 131 }, { 13, 141 }, { 14, 151 }, { 15, 161 } };
    public static int AdRewardDollars = 5;

    // The panels opened by prefab path, in the order opened.
    private readonly List<KeyValuePair<string, GameObject>> openedUIs = new List<KeyValuePair<string, GameObject>>();

    // Opens the panel of a prefab path (under Resources) on this UI.
    public void OpenUI(string path)
    {
        // Parenting to this transform makes each panel a child of the manager's object, so panels
        // go when the manager is destroyed. Opening the same path twice adds two entries. If no
        // prefab exists at the path, Resources.Load gives null and Instantiate throws, so nothing
        // is added.
        openedUIs.Add(new KeyValuePair<string, GameObject>(path, Instantiate(Resources.Load<GameObject>(path), transform)));
    }

    // The arguments each panel opened by name was given (its data and what to do on closing).
    public readonly Dictionary<string, object[]> openArgs = new Dictionary<string, object[]>();

    // Opens the panel of a name (its prefab is Resources/UI/<name>) with its arguments.
    public void Open(string name, params object[] args)
    {
        // The arguments are stored before the prefab is instantiated, so they are already present
        // when the panel's components wake during Instantiate. Opening the same name again
        // replaces the earlier arguments, even while the first panel is still open.
        openArgs[name] = args;
        OpenUI("UI/" + name);
    }

    // The UI of the scene.
    public static UIManager Manager
    {
        get { return instance; }
    }

    // Opens the panel of a UI id (its prefab is Resources/UI/<id>) and gives its T.
    public T OpenUI<T>(int id) where T : Component
    {
        // OpenUI appends to openedUIs, so the last entry read next is always the panel just
        // created here.
        OpenUI("UI/" + id);
        // GetComponent only looks at the panel's root object and gives null when T isn't on it.
        return openedUIs[openedUIs.Count - 1].Value.GetComponent<T>();
    }

    // Goes back to the panel of a path: the panels opened after it close, and it opens when it is
    // not open.
    public void BackUI(string path)
    {
        // FindIndex gives the first match, or -1 when the path isn't open. With [A, B, A] and path
        // A, index is 0, so both B and the later A close.
        int index = openedUIs.FindIndex(ui => ui.Key == path);
        // The loop walks from the end so RemoveAt never shifts an entry still to be visited. With
        // [A, B, C] and BackUI("A"), C then B are destroyed and [A] remains.
        for (int i = openedUIs.Count - 1; i > index; i--)
        {
            // Unity's Destroy takes effect at the end of the frame, but the entry is dropped from
            // the list at once.
            Destroy(openedUIs[i].Value);
            openedUIs.RemoveAt(i);
        }
        // An unknown path has index -1, so the loop has already closed every panel. BackUI("D") on
        // [A, B] leaves just [D].
        if (index < 0)
        {
            OpenUI(path);
        }
    }
}

public class AnonymousMediator : PureMVC.Patterns.Mediator.Mediator
{

    public override void OnRegister()
    {
    }
}

public class StatuimProfilerTest : MonoBehaviour
{
    public Transform root;
    public GameObject goToggle;
    public MeshRenderer groundRender;
    private string[] texs; 
    private Dictionary<string, Texture> texsMap;

    void Start()
    {
    }
        
    void onToggleValueChanged(bool visible)
    {
    }
        
    void onTextureTest(bool visible)
    {
    }
        
    void onAddBtnClick()
    {
    }
        
    void onDeleteBtnClick()
    {
    }
}
