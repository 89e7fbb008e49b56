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
        Max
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

    private PlayerProxy _pProxy;

    public PlayerProxy pProxy
    {
        get
        {
            return null;
        }
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
    }

    public void OnInit()
    {
    }

    public bool HandleBtnState(UIBtnType selectType)
    {
        return default(bool);
    }

    private void OnClickBtnMate()
    {
    }

    private void OnClickBtnWeapon()
    {
    }

    public void OnClickBtnTargetPractice()
    {
    }

    private void OnClickBtnTalent()
    {
    }

    private void OnClickLeaderboard()
    {
    }

    private void CheckOfSceneXChange(UIBtnType curType)
    {
    }

    public void OnInitByType(UIBtnType type)
    {
    }

    private void SetLockState()
    {
    }

    private bool UnLockOtherWeapon()
    {
        return default(bool);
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
