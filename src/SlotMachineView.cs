/*
 * Runs a slot-machine style prize ring: each SlotMachineItem is dealt a prize at start, and a draw
 * lights the items one after another until it stops on a target and pays that prize. A draw click
 * reaches PlayMachine, which charges the draw or shows a reward ad, picks a start and target, and
 * runs a 1.5 s warm-up tween before Update begins stepping the ring every SpeedNum seconds.
 * SelectOver moves LtyStatus from TURN to CHECK. Once enough full turns have passed and the target
 * is next, it slows the ring and ends in SelectComplete, which rebuilds the key sprites, shows the
 * reward panel and re-enables the buttons. LtyStatus gates clicks, stepping and the stop, and the
 * tweens held in Machineltd and Delayltd are cancelled when the view is destroyed.
 */
using System.Collections.Generic;
using DG.Tweening;
using ixdato;
using LuaFramework;
using quarolio;
using neo_push;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// Serialized fields must be wired in the inspector; the order of Items is the ring order, since
/// each step moves to the next index and wraps to 0.
/// </summary>
public class SlotMachineView : MonoBehaviour
{
    [SerializeField] private Button BtnDraw;         //按下开始按钮
    [SerializeField] private Button BtnClose;       //关闭面板
    [SerializeField] private Button BtnLoading;     //获取钥匙
    [SerializeField] private Button BtnRocker;      //手动摇摇杆
    [SerializeField] private GameObject TitleImg;   //标题
    /// <summary>
    /// With 4 or more entries, the target stays inside the list: for example, 8 items give MaxCount
    /// 3 to 7 and TargId 1 to MaxCount.
    /// </summary>
    [SerializeField] private List<SlotMachineItem> Items;
    
    [SerializeField] private GameObject KeyImg;
    [SerializeField] private Text KeyCountTxt;
    [SerializeField] private GameObject BtnStateDrawCN;
    [SerializeField] private GameObject BtnStateDrawEN;
    [SerializeField] private GameObject BtnStateDrawAgainCN;
    [SerializeField] private GameObject BtnStateDrawAgainEN;
    [SerializeField] private GameObject BtnStateClose;
    [SerializeField] private Transform KeyAnimEndPos;
    [SerializeField] private Animation Anims;
    [SerializeField] private SlotMachineReward RewardPanel;  //奖励界面
    
    /// <summary>
    /// Tween for the current start, speed or stop phase; OnDrawClick cancels it to stop early and
    /// OnDestroy cancels it with the view.
    /// </summary>
    private LTDescr Machineltd = null;
    /// <summary>
    /// The 1.1 s wait in SelectComplete before the result is shown or the next queued draw starts.
    /// </summary>
    private LTDescr Delayltd = null;

    /// <summary>
    /// Set to Items[TargId] when a draw starts, and its Velocity sets the stop speed; an early stop
    /// sets it to the current item instead, and it is null again after the reward panel is shown.
    /// </summary>
    private SlotMachineItem Item;            //最终选择的奖品组件
    /// <summary>
    /// Empty until StopKeysAnim first fills it with six key sprites, so the first draw's
    /// PlayKeysAnim has none to animate.
    /// </summary>
    private List<GameObject> KeysAnimList = new List<GameObject>();
    private GameObject NoEnoughCoin;         //钻石不够提示
    private Coroutine AdCor;                 //广告协程
    private List<RewardItemData> ItemList;   //用于生成随机的奖品

    /// <summary>
    /// At uniform speed one step takes MaxFrame / StrFrame = 2 / 30 ≈ 0.067 s, about 15 items a
    /// second; SelectNext also uses the pair to shrink SumFrame.
    /// </summary>
    private const float MaxFrame = 2f;       //回调间隔：秒
    private const float StrFrame = 30f;      //通知间隔：帧
    private const float ChkFrame = 30f;      //检查间隔：帧
    private const float MinFrame = 40f;      //最少转动帧数

    /// <summary>
    /// Seconds of the 0 to 1.5 warm-up tween in PlayMachine before stepping starts.
    /// </summary>
    private const float AccelerateDT = 1.5f;

    /// <summary>
    /// Seconds the BEGIN branch of SelectOver takes to bring SpeedNum to 2/30 s.
    /// </summary>
    private const float UniformSpeedDT = 0.5f;

    /// <summary>
    /// Seconds of the slow-down tween once the target is next in line.
    /// </summary>
    private const float SlowDownDT = 0.5f;

    /// <summary>
    /// Scales Item.Velocity: the final step interval is 1 / (FindTargetDT × Velocity), so Velocity
    /// 2 gives 0.05 s.
    /// </summary>
    private const float FindTargetDT = 10f;

    private float SpeedNum;                  //当前转动间隔  
    /// <summary>
    /// Shared by several phases: a step counter up to ChkFrame while turning, and the progress
    /// value each tween writes.
    /// </summary>
    private float DisFrame;                  //转动计数
    private float SumFrame;                  //到目标矿车的总帧数
    private float StepTime;                  //距上一步的时间

    /// <summary>
    /// Full turns (passes through index 0) needed before the ring may stop; 3 to Items.Count − 1,
    /// fixed in InitStatus.
    /// </summary>
    private int MaxCount;                    //最大转动次数
    /// <summary>
    /// PlayMachine re-draws its start index until it differs from this.
    /// </summary>
    private int PrevId;                      //上一次停的格子
    private int CurrId;                      //停下的格子
    private int TargId;                      //目标格子
    /// <summary>
    /// Raised each time the ring wraps to index 0; -1 until the first warm-up ends, then reset to 0
    /// at every warm-up.
    /// </summary>
    private int PlayCount;                   //转动计数
    private int MaxPlayCount;                //允许连续点击开始按钮的次数
    /// <summary>
    /// Queue of item indices; while it is non-empty, SelectComplete pays its first entry and
    /// PlayMachine returns at once.
    /// </summary>
    private List<int> ResList;               //储存选中的下标值

    /// <summary>
    /// Paired by position with DollarWei; the weights add up to 1.0, so the 1-dollar entry carries
    /// 0.9 of the total.
    /// </summary>
    private List<float> DollarNum = new List<float> { 10f, 5f, 3f, 2f, 1f };
    private List<float> DollarWei = new List<float> { 0.001f, 0.009f, 0.03f, 0.06f, 0.9f };

    private WeightNum DollarWeightNum;
    /// <summary>
    /// Moves OVER → BEGIN → TURN → CHECK → FindTarget → OVER; Update steps the ring only in TURN
    /// and CHECK.
    /// </summary>
    private LotteryStatus LtyStatus = LotteryStatus.LTY_OVER;//当前状态
    /// <summary>
    /// Decides whether a click pays for a draw (LTY_DRAW) or takes the reward-ad route, and which
    /// tips TipMessage shows.
    /// </summary>
    private LotteryType BtnStatus;                           //按钮状态


    [HideInInspector]
    public GameObject curWeapon; //现在的武器模型

    private List<MateEquipmentDefine> mEquipmentList = new List<MateEquipmentDefine>();
    private List<WeaponDefine> mWeaponList = new List<WeaponDefine>();

    /// <summary>
    /// Coin amounts a coin slot may be dealt, picked uniformly in InitStatus.
    /// </summary>
    private List<int> rewardRange = new List<int>();

    private List<int> rewardCount = new List<int>();

    private bool DrawBtnEnabled = false;

    /// <summary>
    /// InitStatus runs first, so items get their prize data through InitState before o.Init(this)
    /// gives them this view; both buttons dispatch the click event before acting.
    /// </summary>
    private void Start()
    {
        InitStatus();
        Items.ForEach(o =>
        {
            o.Init(this);
        });
        BtnDraw.onClick.AddListener(() =>
        {
            EventMgr.Dispatch(EventKey.OnClickButton, EventKey.OnClickButton);
            OnDrawClick();
        });

        BtnClose.onClick.AddListener(() =>
        {
            EventMgr.Dispatch(EventKey.OnClickButton, EventKey.OnClickButton);
            OnClose();
        });
    }

    private void Update()
    {
        // Turns the ring one item every SpeedNum seconds; a full turn counts one play. SelectOver
        // starts the stop (finding the target) once the turning has been checked, the plays reach
        // MaxCount and the stop's last step lands on TargId.
        if (LtyStatus == LotteryStatus.LTY_TURN || LtyStatus == LotteryStatus.LTY_CHECK)
        {
            StepTime += Time.deltaTime;
            if (StepTime >= SpeedNum)
            {
                StepTime = 0f;
                SelectNext();
                // Index 0 is the wrap point, so PlayCount counts full turns whatever item the ring
                // started on.
                if (CurrId == 0) PlayCount++;
                SelectOver();
            }
        }

        if (DrawBtnEnabled)
        {
            if (LuaManager.Instance.CheckCost(UIPanel.Panel_SlotMachine, BagItemEnum.Item_Jewel, 100)) return;
            if (AdManager.Instance.IsLoadedRewardAd(AdConfig.POS_KEY))
            {
                return;
            }
            else
            {
                AdManager.Instance.LoadRewardAd(AdConfig.POS_KEY);
                return;
            }
        }
    }

    /// <summary>
    /// Moves the lit item on by one and wraps, so with 8 items index 7 goes to 0, and tells the new
    /// item whether it is the target. It also lowers SumFrame by SpeedNum × 30 / 2: at the uniform
    /// 2/30 s interval each step removes 1, and the result is clamped at 0.
    /// </summary>
    private void SelectNext()
    {
        // A null list turns every step into a no-op.
        if (Items == null) return;
        PrevId = CurrId;
        CurrId = (CurrId + 1) % Items.Count;
        Items[PrevId].SelectOut();
        Items[CurrId].SelectIn(CurrId == TargId);
        MaxFrame.GetMax(SumFrame);
        SumFrame = SumFrame - (SpeedNum * StrFrame) / MaxFrame;
        if (SumFrame <= 0) SumFrame = 0;
    }

    /// <summary>
    /// Called after each step. In TURN the first 30 calls only count up DisFrame; the next call
    /// switches to CHECK and falls through to the stop test in the same call.
    /// </summary>
    private void SelectOver()
    {
        if (LtyStatus == LotteryStatus.LTY_BEGIN)
        {
            // Eases SpeedNum to the uniform 2/30 s interval, then enters TURN.
            Machineltd = LeanTween.value(SpeedNum.GetMin(MaxFrame / StrFrame), MaxFrame / StrFrame, UniformSpeedDT)
                .setOnUpdate((val) =>
                {
                    SpeedNum = val;
                })
                .setOnComplete(()=>
                {
                    DisFrame = 0f;
                    LtyStatus = LotteryStatus.LTY_TURN;
                });
            return;
        }

        if (LtyStatus == LotteryStatus.LTY_TURN)
        {
            if (DisFrame < ChkFrame)
            {
                DisFrame++;
                return;
            }
            DisFrame = 0f;
            LtyStatus = LotteryStatus.LTY_CHECK;
        }

        // The stop begins on the step before the target, after MaxCount full turns; the last
        // SelectNext after the tweens then lands exactly on TargId.
        if (PlayCount >= MaxCount && (CurrId + 1) % Items.Count == TargId)
        {
            // Leaving TURN and CHECK halts Update's stepping, so from here only the tweens finish
            // the move.
            UpdateLtyStatus(LotteryStatus.FindTarget);
            Machineltd = LeanTween.value(SpeedNum.GetMin(MaxFrame / StrFrame), 1 / (FindTargetDT * Item.Velocity), SlowDownDT)
                .setOnUpdate((val) =>
                {
                    SpeedNum = val;
                })
                .setOnComplete(() =>
                {
                    // Waits SumFrame / 60 / (FindTargetDT × Velocity) seconds, so the wait grows
                    // with the SumFrame that remains.
                    Machineltd = LeanTween.value(0, SumFrame, SumFrame / 60 / (FindTargetDT * Item.Velocity))
                        .setOnUpdate((val) =>
                        {
                            DisFrame = val;
                        })
                        .setOnComplete(() =>
                        {
                            SelectNext();
                            SelectComplete();
                        });
                });
        }
    }

    private void SelectComplete()
    {
        // With no queued results, waits 1.1 s, rebuilds the keys, shows the prize the machine
        // stopped at (its panel gives it), reports "ed", turns a first draw into draw-again, and
        // the machine is idle again with its buttons back.
        if (ResList.Count <= 0)
        {
            Delayltd = LeanTween.value(0, 1, 1.1f)
                .setOnUpdate((val) =>
                {
                    DisFrame = val;
                })
                .setOnComplete(()=>
                {
                    // Along with rebuilding the keys, StopKeysAnim flies six new key sprites in,
                    // each adding one to KeyCountTxt.
                    StopKeysAnim();
                    ClearState();
                    if (Item != null)
                    {
                        RewardPanel.OnShow(new List<RewardItemData> { Item.Data });
                    }
                    Item = null;
                    EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "ed", true });
                    if (BtnStatus == LotteryType.LTY_DRAW)
                    {
                        UpdateBtnStatus(LotteryType.LTY_DRAW_AGAIN);
                    }
                    UpdateLtyStatus(LotteryStatus.LTY_OVER);
                    BtnEnabled(true);
                });
            return;
        }
        // With queued results, the items are cleared now. After 1.1 s the first queued index is
        // removed and its prize is handled by type and Index. PlayMachine then starts another turn
        // only if that emptied the queue.
        ClearState();

        Delayltd = LeanTween.value(0, 1, 1.1f)
            .setOnUpdate((val) =>
            {
                DisFrame = val;
            })
            .setOnComplete(() =>
            {
                var curId = ResList[0];
                ResList.RemoveAt(0);
                TipMessage();
                HandleRewardData(Items[curId].RewardType, Items[curId].Index);
                PlayMachine();
            });
    }

    private void OnDrawClick()
    {
        // A draw starts only while the machine is idle.
        if (LtyStatus == LotteryStatus.LTY_OVER)
        {
            // Goes on only when CheckCost for 100 jewels returns false; any button state other
            // than LTY_DRAW takes the ad route.
            if (!LuaManager.Instance.CheckCost(UIPanel.Panel_SlotMachine, BagItemEnum.Item_Jewel, 100))
            {
                if (BtnStatus == LotteryType.LTY_DRAW)
                {
                    PlayMachine();
                }
                else
                {
                    PlayRewardAd();
                }
            }
        }

        // A click while turning stops early: the remaining distance is reduced once, the running
        // tween is cancelled, the ring stops and completion runs at (and gives) the current item.
        if (LtyStatus == LotteryStatus.LTY_TURN)
        {
            MaxFrame.GetMax(SumFrame);
            SumFrame = SumFrame - (SpeedNum * StrFrame) / MaxFrame;
            if (SumFrame <= 0) SumFrame = 0;

            // Cancels by uniqueId; switching to FindTarget keeps Update from stepping again.
            // Clicks during CHECK or the stop itself fall through both branches and do nothing.
            LeanTween.cancel(Machineltd.uniqueId);
            UpdateLtyStatus(LotteryStatus.FindTarget);
            Item = Items[CurrId];
            Items[CurrId].SelectOver();
            SelectComplete();
        }
    }

    /// <summary>
    /// Starts one draw: it charges by BtnStatus, resets item scales, picks start and target, and
    /// runs a 1.5 s warm-up during which LtyStatus is BEGIN and Update does not step. SpeedNum is
    /// not set here, so turning runs at the interval the last slow-down left, or every frame before
    /// any, since the field starts at 0.
    /// </summary>
    private void PlayMachine()
    {
        if (ResList.Count > 0) return;

        switch (BtnStatus)
        {
            case LotteryType.LTY_DRAW:
                LuaManager.Instance.SendEvent(UIPanel.Panel_SlotMachine, EventName.Cost, EventName.S_DrawCoin);
                break;
            case LotteryType.LTY_DRAW_WX:
            case LotteryType.LTY_DRAW_QQ:
            case LotteryType.LTY_DRAW_AGAIN:
                // If the ad does not show, the draw is dropped before any state changes.
                bool success = AdManager.Instance.ShowRewardAd(AdConfig.POS_KEY);
                if (!success) return;
                ResList.Clear();
                break;
            default:
                Item = null;
                break;
        }

        if (Item != null)
        {
            Item.SelectOver();
        }

        for (int i = 0; i < Items.Count; i++)
        {
            Items[i].ResetScale();
        }

        UpdateLtyStatus(LotteryStatus.LTY_BEGIN);

        // Re-draws the start index until it differs from PrevId, the item lit before the last
        // step.
        while (true)
        {
            CurrId = Random.Range(0, Items.Count);
            if (PrevId != CurrId) break;
        }
        // TargId runs from 1 to MaxCount: MaxCount 5 allows targets 1 to 5, and index 0 is never
        // the target.
        TargId = Random.Range(1, MaxCount + 1);
        Item = Items[TargId];

        if (ResList.Count > 0)
        {
            EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "sd" });
        }

        // DisFrame runs from 0 to 1.5 over 1.5 s. On completion the first step is taken, TURN
        // begins and PlayCount restarts at 0, so a wrap on that first step is not counted.
        Machineltd = LeanTween.value(0f, 1.5f, AccelerateDT)
            .setOnUpdate((val) =>
            {
                DisFrame = val;
            })
            .setOnComplete(delegate
            {
                DisFrame = 0f;
                SelectNext();
                LtyStatus = LotteryStatus.LTY_TURN;
                PlayCount = 0;
            });
        BtnEnabled(false);
        PlayKeysAnim();
    }

    /// <summary>
    /// 激励广告
    /// </summary>
    private void PlayRewardAd()
    {
        // Prepares the ad route without starting a draw: tips run without the ad tip, buttons are
        // disabled and items cleared, and a DRAW_QQ state becomes DRAW_AGAIN while other states
        // stay.
        TipMessage(false);
        BtnEnabled(false);
        ClearState();
        UpdateBtnStatus(BtnStatus == LotteryType.LTY_DRAW_QQ ? LotteryType.LTY_DRAW_AGAIN : BtnStatus);
    }

    private void InitStatus()
    {
        // The int overload of Random.Range excludes its upper bound, so MaxCount is 3 to
        // Items.Count − 1.
        MaxCount = Random.Range(3, Items.Count);
        ResList = new List<int>();
        LtyStatus = LotteryStatus.LTY_OVER;
        PlayCount = -1;
        MaxPlayCount = 3;
        DollarWeightNum = new WeightNum(DollarNum, DollarWei);
        ItemList = new List<RewardItemData>();
        // Equipment and owned weapons are read once here; a weapon slot needs at least one owned
        // weapon to pick from.
        mEquipmentList = FileLoadConfig.mInstance.m_EquipDefineList;
        mWeaponList = ModeInfoCtrl.ctrl.GetWeaponListByOwned();

        rewardCount = new List<int>();
        rewardRange = new List<int>();
        rewardRange = new List<int> { 50000, 30000, 10000, 5000, 2000, 500 };
        // Each slot is dealt its prize from these lists, of the kind the slot is: a weapon had, the
        // dollars drawn by weight, coins of the range, else the slot's own count; itemid -1 is no item.
        for (int i = 0; i < Items.Count; i++)
        {
            RewardItemType type = Items[i].RewardType;
            bool weapon = type == RewardItemType.Weapon;
            ItemList.Add(new RewardItemData
            {
                Type = type,
                itemType = weapon ? (int)Global.ItemType.Weapon : -1,
                itemid = weapon ? mWeaponList[Random.Range(0, mWeaponList.Count)].Id : -1,
                count = type == RewardItemType.Dollars ? (int)DollarWeightNum.GetData() : type == RewardItemType.Rewarditem_Coin ? rewardRange[Random.Range(0, rewardRange.Count)] : Items[i].Index
            });
            // ItemList was created empty above, so ItemList[i] is the entry just added for slot i.
            Items[i].InitState(ItemList[i], i);
        }
    }

    /// <summary>
    /// Pays a prize by type, with index as the amount or equipment class; each branch reports its
    /// own code through HandleLotteryData, and Dollars, Weapon or any other type do nothing here.
    /// </summary>
    private void HandleRewardData(RewardItemType rewardItemType, int index)
    {
        if (rewardItemType == RewardItemType.Rewarditem_Jewel)
        {
            EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "TryPay", index });
            EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "ap" });
        }
        else if (rewardItemType == RewardItemType.Rewarditem_Key)
        {
            ModeInfoCtrl.ctrl.AddItem(BagItemEnum.Item_TreasureKey, index);
            EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "as" });
            GlobalCtrl.Trace(-1, TraceEventType.Activity_Slot_Machine, 2);
            if (MissionManager.Instance.dangerMissionType != -1)
            {
                MissionManager.Instance.isFinishCurrentMission = true;
            }
            // Plays the key animation on this transform with the next mission number: the stored
            // MaxMission + 1, so 1 when none is stored.
            EventManager.dispatch(GameEventType.PlayAnimationByName, "Key", PrefsEx.GetInt("MaxMission", 0) + 1, 0f, new object[]
                                                {
                                                    transform,
                                                    "SlotMachine"
                                                });
        }
        else if (rewardItemType == RewardItemType.Rewarditem_Coin)
        {
            // Index counts tens of thousands of gold: index 5 pays 50000.
            var goldcoin = index * 10000;
            ModelManager.manager.UpdateGoldMoney(goldcoin);
            EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "ay" });
        }
        else if (rewardItemType == RewardItemType.Rewarditem_MEquipBox)
        {
            // Rebuilds mEquipmentList from the equipment whose class equals index and picks one at
            // random, so at least one must match.
            mEquipmentList = new List<MateEquipmentDefine>();
            foreach (var item in FileLoadConfig.mInstance.m_EquipDefineList)
            {
                if ((int)item.EquipClass == index)
                    mEquipmentList.Add(item);
            }
            var ran = Random.Range(0, mEquipmentList.Count);
            EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "az", mEquipmentList[ran].EquipId });
        }
    }

    /// <summary>
    /// Returns LimitCount[1] when IsSecondary is 1, otherwise LimitCount[0].
    /// </summary>
    private int GetRemainCount(WeaponDefine weapon)
    {
        if (weapon.IsSecondary != 1)
        {
            return ModeInfoCtrl.ctrl.sysLimitedBuyWeapon.LimitCount[0];
        }
        else
        {
            return ModeInfoCtrl.ctrl.sysLimitedBuyWeapon.LimitCount[1];
        }
    }

    private void RemoveWeaponById(List<WeaponDefine> weaponList, int id)
    {
        for (int i = 0; i < weaponList.Count; i++)
        {
            if (weaponList[i].Id == id)
            {
                weaponList.RemoveAt(i);
            }
        }
    }

    private void UpdateLtyStatus(LotteryStatus status)
    {
        LtyStatus = status;
    }

    private void UpdateBtnStatus(LotteryType status)
    {
        // OnDrawClick, PlayMachine and TipMessage branch on the BtnStatus set here; the two draw
        // labels show only in LTY_DRAW.
        BtnStatus = status;

        BtnStateDrawCN.SetActive(status == LotteryType.LTY_DRAW);
        BtnStateDrawEN.SetActive(status == LotteryType.LTY_DRAW);

        BtnStateDrawAgainCN.SetActive(status == LotteryType.LTY_DRAW_QQ);
        BtnStateDrawAgainEN.SetActive(status != LotteryType.LTY_DRAW_QQ);
    }

    private void ClearState()
    {
        Items.ForEach(o =>
        {
            o.ClearState();
        });

        for (int i = 0; i < Items.Count; i++)
        {
            Items[i].ResetScale();
        }
    }

    private void TipMessage(bool ad = true)
    {
        // The type starts as BtnStatus's enum value; in region CN a DRAW_AGAIN state uses the
        // stored openQQWX plus 2 instead. Negative types show nothing.
        int type = (int)BtnStatus;

        if (BtnStatus == LotteryType.LTY_DRAW_AGAIN && PrefsEx.GetString("Region") == "CN")
        {
            type = PrefsEx.GetInt("openQQWX") +2;
        }

        if (type == 0)
        {
            // TurntableLTMessage counts down from 2: the first two calls show panel 30 and store
            // 1, then 0, and later calls show panel 8.
            var value = PrefsEx.GetInt("TurntableLTMessage", 2);
            if (value <= 0) //无数据
            {
                Utils.ShowTipPanel(8);
            }
            else
            {
                Utils.ShowTipPanel(30);
                value--;
                PrefsEx.SetInt("TurntableLTMessage", value);
            }
        }
        else if (type >= 1)
        {
            // A stored flag limits panel 31 to one showing.
            var value = PrefsEx.GetBool("TurntableLEMesage", true);
            if (value)
            {
                Utils.ShowTipPanel(31);
                PrefsEx.SetBool("TurntableLEMesage", false);
            };
            if (ad)
            {
                TipOfReward(LotteryType.LTY_DRAW_QQ);
            }
        }
    }

    /// <summary>
    /// Only DRAW_QQ is handled: in region CN panel 5 shows the first time and 7 after that,
    /// elsewhere 32 shows each time.
    /// </summary>
    private void TipOfReward(LotteryType status)
    {
        switch (status)
        {
            case LotteryType.LTY_DRAW_QQ:
                var showQQ = PrefsEx.GetBool("TurntableQQWanStatus", true);
                Utils.ShowTipPanel(PrefsEx.GetString("Region") == "CN" ? (showQQ ? 5 : 7) : 32);
                if (showQQ)
                {
                    PrefsEx.SetBool("TurntableQQWanStatus", false);
                }

                break;
        }
    }

    /// <summary>
    /// BtnLoading is made interactable whatever able is; BtnDraw is not touched here.
    /// </summary>
    private void BtnEnabled(bool able)
    {
        BtnClose.interactable = able;
        BtnRocker.interactable = able;
        BtnLoading.interactable = true;
    }

    /// <summary>
    /// 播放机器钥匙动画
    /// </summary>
    private void PlayKeysAnim()
    {
        // Each key's size is tweened over 1 s to 50–60% of screen width and 10–30% of screen
        // height, and the key is then hidden.
        for (var i = 0; i < KeysAnimList.Count; i++)
        {
            var key = KeysAnimList[i];
            var dis = Random.Range(0.1f, 0.3f);
            key.transform.GetComponent<RectTransform>()
                .DOSizeDelta(new Vector2(Screen.width * Random.Range(0.5f, 0.6f), Screen.height * dis), 1f)
                .OnComplete(() =>
                {
                    key.SetActive(false);
                });
        }
    }

    /// <summary>
    /// 停止钥匙动画
    /// </summary>
    private void StopKeysAnim()
    {
        // Kills and destroys the current keys, then builds six new ones under KeyAnimEndPos that
        // scale in from zero, starting 0.1 s apart.
        for (var i = 0; i < KeysAnimList.Count; i++)
        {
            var obj = KeysAnimList[i];
            obj.transform.DOKill();
            Destroy(obj.transform.gameObject);
        }
        KeysAnimList.Clear();
        for (int i = 0; i < 6; i++)
        {
            var obj = Instantiate(KeyImg, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
            obj.transform.SetParent(KeyAnimEndPos, false);
            KeysAnimList.Add(obj);
            obj.transform.DOScale(Vector3.one, 0.3f).From(new Vector3(0f, 0f, 0f)).SetDelay(0.1f * (i + 1));
        }

        // After the 0.6 s PlayAddKeysAnim returns, each key moves to world (0, 2, 0) in 0.4 s,
        // then is removed from the list and destroyed.
        var num = PlayAddKeysAnim();
        DOTween.Sequence().AppendInterval(num).AppendCallback(() =>
        {
            for (var i = 0; i < KeysAnimList.Count; i++)
            {
                var key = KeysAnimList[i];
                key.transform.DOMove(new Vector3(0f, 2f, 0f), 0.4f).OnComplete(() =>
                {
                    KeysAnimList.Remove(key);
                    Destroy(key.transform.gameObject);
                });
            }
        });
    }

    /// <summary>
    /// Needs at least six entries in KeysAnimList, as StopKeysAnim has just made. Each key flies to
    /// KeyAnimEndPos, 0.06 s apart, and adds one to KeyCountTxt, which must hold an integer, so the
    /// count rises by 6. Returns a fixed 0.6 s for the caller's wait.
    /// </summary>
    private float PlayAddKeysAnim()
    {
        for (var i = 0; i < 6; i++)
        {
            var key = KeysAnimList[i];
            key.transform.DOMove(KeyAnimEndPos.position, 0.5f).SetDelay(0.06f * (i + 1)).OnComplete(() =>
            {
                int curValue = int.Parse(KeyCountTxt.text);
                KeyCountTxt.text = (curValue + 1).ToString();
            });
        }
        return 0.6f;
    }
    private void OnClose()
    {
        // Reports "cs" before destroying the view, which runs OnDestroy.
        EventMgr.Dispatch(EventKey.HandleLotteryData, new object[] { "cs" });
        Destroy(transform.gameObject);
    }

    private void OnDestroy()
    {
        // Cancelling pending tweens keeps their callbacks from running on the destroyed view;
        // the keys go with it, so none is rebuilt.
        if (Machineltd != null) LeanTween.cancel(Machineltd.uniqueId);
        if (Delayltd != null) LeanTween.cancel(Delayltd.uniqueId);
        KeysAnimList.ForEach(key => key.transform.DOKill());
        KeysAnimList.Clear();
    }
}
