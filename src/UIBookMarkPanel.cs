using System.Collections.Generic;
using AW.Core;
using AW.Core.Audio;
using VELVEREN.Data;
using AW.ECS;
using AW.ECS.Cmd;
using AW.Firebase;
using AW.Game;
using AW.Game.Core;
using AW.Game.Proto;
using AW.Game.Mediator;
using AW.Game.Notification;
using AW.Game.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIBookMarkPanel : MonoBehaviour
{
    /// <summary>
    /// Member order fixes each tab's integer value; inserting one shifts every later value and Max.
    /// </summary>
    public enum UIBtnType
    {
        BtnMate,
        BtnWeapon,
        BtnTargetPractice,
        BtnTalent,
        BtnLeaderboard,
        /// <summary>
        /// Not a tab: its value 5 equals the number of tabs, so it can serve as a count or loop
        /// bound.
        /// </summary>
        Max,
        /// <summary>
        /// No tab chosen yet.
        /// </summary>
        Null = -1
    }

    [HideInInspector]
    public Dictionary<UIBtnType, GameObject> UIBtnDic = new Dictionary<UIBtnType, GameObject>();

    [SerializeField]
    private GameObject goItem;

    private float itemWidth = 134f;

    private float perItemWidth;

    private float height = 97f;

    private float leftDisance = 10f;

    [SerializeField]
    private List<Sprite> mBtnSpriteList = new List<Sprite>();

    private UIBtnType preType;

    private float coefficient = 0.8f;

    [SerializeField]
    private Sprite btnBg;

    [SerializeField]
    private Sprite btnBgSelect;

    private GameObject goPreContent;

    /// <summary>
    /// Mate and talent share the same high gate of 500, while the leaderboard opens at level 4.
    /// </summary>
    public const int MATE_OPEN_LEVEL = 500;

    public const int TALENT_OPEN_LEVEL = 500;

    public const int LEADERBOARD_OPEN_LEVEL = 4;

    [SerializeField]
    private Animation mAni;

    private const string BTN_MATE = "GIRL";

    private const string BTN_WEAPON = "WEAPON";

    private const string BTN_TARGET = " COMBAT";

    private const string BTN_TALENT = "TALENT";

    private const string BTN_LEADER_BOARD = "LEADERBOARD";

    private bool IsOpenMate;

    private bool IsOpenWeaponShop;

    private bool IsOpenTalent;

    private bool IsOpenLeaderboard;

    private float maxWidth
    {
        get
        {
            return default(float);
        }
    }

    /// <summary>
    /// Hidden but still serialized, so a value saved on the prefab replaces the default false.
    /// </summary>
    [HideInInspector]
    public bool canPlayeEnterAni;

    // The bookmark of the mates and talent pages: its three tabs, the two bookmark images and the titles, whether clicks are held off, and the page it points at.
    public Button bookmarkLeft;

    public Button bookmarkCenter;

    public Button bookmarkRight;

    public Image img1New;

    public Image img2New;

    public Text textTitle;

    public Text textTitleDown;

    public bool IsPreventClick;

    public int index;

    // Listeners of the guide's quiz steps on the talent page.
    public static UnityAction<int> onQuizEvent;

    public static void SendQuizEvent(int step)
    {
        if (onQuizEvent != null)
        {
            onQuizEvent(step);
        }
    }

    // Back to the chapter (level) list: the combat tab.
    public void ChapteListOpen()
    {
        OnInitByType(UIBtnType.BtnTargetPractice);
    }

    private PlayerProxy _pProxy;

    public PlayerProxy pProxy
    {
        get
        {
            if (_pProxy == null)
            {
                _pProxy = PlayerProxy.Instance;
            }
            return _pProxy;
        }
    }

    private void OnEnable()
    {
    }

    // The menu opens on the combat (target practice) tab.
    private void Start()
    {
        OnInit();
        // The talent page among the tabs goes back to combat through this bar.
        foreach (TalentController talent in transform.parent.GetComponentsInChildren<TalentController>(true))
            talent.SetBookMarkPanel(this);
        OnInitByType(UIBtnType.BtnTargetPractice);
    }

    // One button a tab, made from goItem: its icon, its label and its click.
    public void OnInit()
    {
        string[] labels = { BTN_MATE, BTN_WEAPON, BTN_TARGET, BTN_TALENT, BTN_LEADER_BOARD };
        UnityAction[] clicks = { OnClickBtnMate, OnClickBtnWeapon, OnClickBtnTargetPractice, OnClickBtnTalent, OnClickLeaderboard };
        for (int i = 0; i < (int)UIBtnType.Max; i++)
        {
            GameObject item = Instantiate(goItem, goItem.transform.parent);
            item.name = ((UIBtnType)i).ToString();
            item.SetActive(true);
            item.GetComponentInChildren<Text>().text = labels[i];
            if (i < mBtnSpriteList.Count)
            {
                item.transform.Find("Icon").GetComponent<Image>().sprite = mBtnSpriteList[i];
            }
            item.GetComponent<Button>().onClick.AddListener(clicks[i]);
            UIBtnDic[(UIBtnType)i] = item;
        }
        goItem.SetActive(false);
        SetLockState();
    }

    // A locked tab cannot be chosen; a chosen one shows the selected background.
    public bool HandleBtnState(UIBtnType selectType)
    {
        bool[] open = { IsOpenMate, IsOpenWeaponShop, true, IsOpenTalent, IsOpenLeaderboard };
        if (!open[(int)selectType])
        {
            return false;
        }
        preType = selectType;
        foreach (KeyValuePair<UIBtnType, GameObject> btn in UIBtnDic)
        {
            btn.Value.GetComponent<Image>().sprite = btn.Key == selectType ? btnBgSelect : btnBg;
        }
        return true;
    }

    private void OnClickBtnMate()
    {
        OnInitByType(UIBtnType.BtnMate);
    }

    private void OnClickBtnWeapon()
    {
        OnInitByType(UIBtnType.BtnWeapon);
    }

    public void OnClickBtnTargetPractice()
    {
        OnInitByType(UIBtnType.BtnTargetPractice);
    }

    private void OnClickBtnTalent()
    {
        OnInitByType(UIBtnType.BtnTalent);
    }

    private void OnClickLeaderboard()
    {
        OnInitByType(UIBtnType.BtnLeaderboard);
    }

    // Shows the tab's content (the panel named after the tab beside this one) in place of the one shown before.
    private void CheckOfSceneXChange(UIBtnType curType)
    {
        if (goPreContent != null)
        {
            goPreContent.SetActive(false);
        }
        goPreContent = transform.parent.Find(curType.ToString()).gameObject;
        goPreContent.SetActive(true);
    }

    public void OnInitByType(UIBtnType type)
    {
        if (HandleBtnState(type))
        {
            CheckOfSceneXChange(type);
        }
    }

    // Mate, talent and leaderboard open at their levels; the weapon shop once another weapon is unlocked.
    private void SetLockState()
    {
        int level = pProxy.maxlevel;
        IsOpenMate = level >= MATE_OPEN_LEVEL;
        IsOpenTalent = level >= TALENT_OPEN_LEVEL;
        IsOpenLeaderboard = level >= LEADERBOARD_OPEN_LEVEL;
        IsOpenWeaponShop = UnLockOtherWeapon();
    }

    // The player owns a weapon besides the one every player starts with.
    private bool UnLockOtherWeapon()
    {
        return quarolio.DBManager.Instance.Tables.Weapon.Exists(w => w.id != Global.DefaultArmID && WeaponManager.IsOwned(w));
    }

    public void RefreshLayout()
    {
    }

    private void RefreshLayoutByAndroid()
    {
    }

    public void PlayEnterAni()
    {
    }
}
