/*
 * Drives the after-battle settlement panel: ShowWinOrLose records the level and shot results,
 * places the reward path, then runs a setup delegate right away when no Slot instance exists or
 * after three seconds otherwise. The setup toggles the win or fail view, buttons and music, and on
 * a win builds the reward track through InitProgress. The track spawns box, key and coin items
 * under Dots, scrolls to the current level and finishes in RewardAnim, which wires the box's click
 * to ShowRewardBox and the slot machine. OnClickReward sends claim messages by reward type, while
 * Next and Replay go through JumpToScene to LevelSwitch, which updates stage data, destroys the
 * panel and loads a scene. Most methods share CurrLevel, ShootParam and the box and key level
 * lists, and OnDestroy cancels the tracked delayed calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Linq;
using VELVEREN.Data;
using Firebase.Analytics;
using VELVEREN.Sound;

public partial class BattleResultPanel : MonoBehaviour
{
    /// <summary>
    /// Root of the win view; ShowWinOrLose activates exactly one of this and FailState.
    /// </summary>
    [SerializeField] private GameObject WinState;
    [SerializeField] private GameObject FailState;

    [SerializeField] private Button BtnReplay;
    [SerializeField] private Button BtnNext;
    [SerializeField] private Text TxtDollar;
    [SerializeField] private GameObject KeyContainer;
    [SerializeField] private GameObject Container;
    [SerializeField] private GameObject Dots;
    [SerializeField] private GameObject PosItem;
    [SerializeField] private GameObject linePoint;
    [SerializeField] private CountdownSettlement Settle;
    [SerializeField] private Button BtnReward;
    [SerializeField] private Button BtnChallenge;
    /// <summary>
    /// Assigned inside the setup delegate; on a win it is WinAnim, and InitProgress adds a "Close"
    /// clip to it, so it must be set before InitProgress runs.
    /// </summary>
    private Animation Animation;
    [SerializeField] private Animation WinAnim;

    [SerializeField] private Button BtnFailHome;
    [SerializeField] private Button BtnFailReplay;
    [SerializeField] private Text TxtFailScore;

    [Header("武器奖励")]
    public quarolio.ShopWeaponUI weaponUI;
    [Header("机枪奖励")]
    public quarolio.ShopWeaponUI weaponUIDarts;

    /// <summary>
    /// Set by ShowWinOrLose and read later by the track scroll, key count, reward claim, replay and
    /// CanClaim.
    /// </summary>
    private PlayerShootParam ShootParam;
    /// <summary>
    /// Built in ShowWinOrLose and run either immediately or from the three-second delayed call.
    /// </summary>
    private Action DoJob;
    /// <summary>
    /// Read from GameSys.CurOrder; it is shown to the player as CurrLevel + 1, and every
    /// reward-level match compares the list values against CurrLevel + 1.
    /// </summary>
    private int CurrLevel;
    /// <summary>
    /// The larger of cur_round and highest; CreateItem marks a box as passed while this is at least
    /// its one-based track position.
    /// </summary>
    private int MaxLevel;
    /// <summary>
    /// Counts passed boxes as CreateItem places them; it sets both the box height on the track and
    /// the number in the dot name.
    /// </summary>
    private int IndexLevel = 0;
    /// <summary>
    /// Vertical base for key and coin items and for the line offsets; it stays 0 in this file.
    /// </summary>
    private float ItemOffsetY = 0;
    /// <summary>
    /// Local positions of the non-box items, recorded by CreateItem.
    /// </summary>
    private List<Vector2> DotPos;
    private List<Image> Lines;
    private UnityEngine.Object ItemClone;
    /// <summary>
    /// Every BattleResultItem spawned for the track; FindRewardItem searches it by Index.
    /// </summary>
    private List<BattleResultItem> Items;

    /// <summary>
    /// Handle of the three-second delayed setup call; OnDestroy cancels it so the setup cannot run
    /// after the panel is gone.
    /// </summary>
    private LTDescr TweenLTDescr = null;
    private LTDescr mTweenLTDescr = null;
    /// <summary>
    /// InitProgress resets this to true and then takes isOpenRewardCase from the physical value
    /// when one exists; when true, the box levels come from a fixed table.
    /// </summary>
    private bool IsNewRewardLevel = true; //关卡宝箱发奖版本
    private int NewUserRewardLevel = 0; //新手开宝箱的关卡
    private int RewardBoxOpenLevel = 1; //默认到第几关才开启宝箱 - 正常流程是在newUserRewardLevel调用指引开启宝箱,此为兜底处理
    private int RewardKeyOpenLevel = 1; //默认通过几关才开启钥匙  - 正常流程是在newUserRewardLevel调用指引开启宝箱,此为兜底处理
    private int RewardCoinOpenLevel = 1; //默认开启金币关卡  - 正常流程是在newUserRewardLevel调用指引开启宝箱,此为兜底处理
    /// <summary>
    /// Used by MoveAnim as the track index once CurrLevel reaches rewardMaxLevel; InitProgress
    /// overwrites it whenever IsNewRewardLevel is true.
    /// </summary>
    private int maxWeaponRewardLV = 0;

    private const int oldMaxWeaponLv = 99999;   //紫色武器解锁关卡
    private const int newMaxWeaponLv = 99999; //紫色武器解锁关卡

    /// <summary>
    /// Derived in InitProgress from BoxRewardLevels: only values at or above RewardKeyOpenLevel,
    /// without duplicates, in first-seen order.
    /// </summary>
    private List<int> KeyRewardLevels = new List<int>(); //匣子对应的关卡
    /// <summary>
    /// Starts empty and, in this file, is only filled from BoxLVForNewVersion, so it stays empty
    /// when IsNewRewardLevel is false.
    /// </summary>
    private List<int> BoxRewardLevels = new List<int>();  //奖励的关卡
    private List<int> BoxLVForNewVersion = new List<int>(); //最新版本奖励箱子关卡

    /// <summary>
    /// 武器对象
    /// </summary>
    [HideInInspector] public GameObject curWeapon;
    private LTDescr ltdTween;
    /// <summary>
    /// Set by the weapon model methods when the current level is a weapon level; OnClickReward
    /// sends the unlock only when this is true.
    /// </summary>
    private bool isRewardWeapon = false;
    private int weaponId = 0;   //武器/机枪ID

    public GameObject goPath;            //路径对象
    /// <summary>
    /// Vertical distance per level on the track, shared by SetPathPostion, CreateItem and MoveAnim;
    /// for example, the box at track position 3 sits at 3 * 850 + 40 = 2590.
    /// </summary>
    private float pathOffset = 850;     //路径移动差值
    [SerializeField]
    private int rewardMaxLevel = 40;    //宝箱最大进度关卡  【非永久机枪版：40  永久机枪版：200】
    private int mStageID;

    /// <summary>
    /// Wires the fixed buttons once; the challenge button is rewired on every ShowWinOrLose call
    /// because its action comes from the caller.
    /// </summary>
    private void Awake()
    {
        BtnReward.onClick.AddListener(OnClickReward);
        BtnReplay.onClick.AddListener(Replay);
        BtnFailReplay.onClick.AddListener(Replay);
        BtnFailHome.onClick.AddListener(BackBtnOnClick);
        BtnNext.onClick.AddListener(EnterLevelOnClick);
    }

    /// <summary>
    /// Places the path at 850 per level minus 300, so CurrLevel 5 gives y = 3950; once CurrLevel +
    /// 1 reaches rewardMaxLevel the height is pinned at rewardMaxLevel * 850 - 300, which is 33700
    /// for 40.
    /// </summary>
    private void SetPathPostion()
    {
        if (goPath != null)
        {
            goPath.transform.localPosition = new Vector2(0, pathOffset * CurrLevel - 300);

            if (1 + CurrLevel >= rewardMaxLevel)
                goPath.transform.localPosition = new Vector2(0, pathOffset * rewardMaxLevel - 300);
        }
    }
    /// <summary>
    /// CurrLevel, MaxLevel and ShootParam must be set before SetPathPostion and before the setup
    /// delegate runs, because both read them.
    /// </summary>
    public void ShowWinOrLose(PlayerShootParam param, Action tryMore)
    {
        gameObject.SetActive(true);
        CurrLevel = GameSys.Instance.CurOrder;
        MaxLevel = Math.Max(param.cur_round, param.highest);
        ShootParam = param;

        SetPathPostion();

        if (Settle != null)
            Settle.gameObject.SetActive(false);

        // Runs after the optional three-second wait so that the slot flow can finish first; it
        // reads param through the closure rather than through ShootParam.
        DoJob = delegate
        {
            BtnEnabled(param.win);
            weaponUI.updateShootEffectUIForSettlementForcedRefresh(Fight.Instance.GetUserProxy().NoticeShopProtocol.ShootEffectState);
            weaponUIDarts.updateShootEffectUIForSettlementForcedRefresh(Fight.Instance.GetUserProxy().NoticeShopProtocol.ShootEffectState);
            quarolio.PlayerBattleJudge judge = GameSys.Instance.searchCaptain<quarolio.PlayerBattleJudge>(Player.Captain);
            // The end effect is skipped only for a lost daily challenge; every other battle type,
            // and a won daily challenge, plays it.
            if (BateData.CurrBattleType != BateData.BattleType.DailyChallenge || (BateData.CurrBattleType == BateData.BattleType.DailyChallenge && param.win))
            {
                judge.playEndEffect();
            }

            // Animation has to be assigned before InitProgress, which adds the Close clip to it.
            if (param.win)
            {
                Animation = WinAnim;
                InitProgress();//通关成功：进度条
            }
            else
            {
                // A loss also takes its Animation from WinState, not from FailState.
                Animation = WinState.GetComponent<Animation>();
                FailState.transform.Find("Title").GetComponent<Image>().enabled = true;
                Transform title = FailState.transform.Find("titleImage");
                if (title != null)
                    title.gameObject.SetActive(true);
            }
            PlayMusic(param.win);
            WinState.SetActive((param.win));
            FailState.SetActive(!(param.win));
            TxtDollar.text = "00";

            if (param.win)
            {
                BtnNext.gameObject.SetActive(true);
                BtnReplay.gameObject.SetActive(false);

                // The title shows the one-based level number, so CurrLevel 9 displays "10".
                WinState.GetComponentInChildren<Text>().text = (CurrLevel + 1) + "";
            }
            else
            {
                BtnReplay.gameObject.SetActive(true);
                BtnNext.gameObject.SetActive(false);

                FailState.GetComponentInChildren<Text>().text = (CurrLevel + 1) + "";
            }
        };

        // Removing the old listeners first keeps repeated calls from stacking several challenge
        // actions on the button.
        if (tryMore != null)
        {
            if (BtnChallenge != null)
            {
                BtnChallenge.onClick.RemoveAllListeners();
                BtnChallenge.onClick.AddListener(new UnityEngine.Events.UnityAction(tryMore));
                BtnChallenge.gameObject.SetActive(true);
            }
        }

        // Without a slot machine the setup runs at once, and the return keeps the delayed call
        // from also being scheduled.
        if (Slot.Instance == null)
        {
            DoJob();
            return;
        }

        // The handle is kept so OnDestroy can cancel the pending setup.
        TweenLTDescr = LeanTween.delayedCall(3f, DoJob);
    }

    /// <summary>
    /// Builds the win-side reward track: it loads the reward configuration, chooses the box level
    /// table, derives the key levels, spawns items and starts the animations. When no physical
    /// value is returned, the open levels keep their current field values.
    /// </summary>
    private void InitProgress()
    {
        IsNewRewardLevel = true;
        PhysicalValue physicalValue = PhysicalPowerValuationManager.Instance.GetPhysicalValue();
        if (physicalValue != null)
        {
            IsNewRewardLevel = physicalValue.isOpenRewardCase;
            NewUserRewardLevel = physicalValue.rewardLevel;
            RewardBoxOpenLevel = physicalValue.boxExLevel;
            RewardKeyOpenLevel = physicalValue.boxKeyLevel;
            RewardCoinOpenLevel = physicalValue.boxCoinLevel;
            maxWeaponRewardLV = physicalValue.maxWeaponRewardLV;
        }

        if (IsNewRewardLevel)
        {
            // This replaces any maxWeaponRewardLV from the physical value, so that value only
            // survives when IsNewRewardLevel is false.
            maxWeaponRewardLV = rewardMaxLevel; //本关卡版本最远可达到的关卡数
            if (GameSys.Instance.levelTooMore) //进入极限挑战关卡包
            {
                maxWeaponRewardLV = 90;
                // In this branch the ten box levels come from GameSys's WeaponLevel settings
                // instead of a fixed table.
                BoxLVForNewVersion = new List<int>() { GameSys.Instance.WeaponLevel_1, GameSys.Instance.WeaponLevel_2, GameSys.Instance.WeaponLevel_3, GameSys.Instance.WeaponLevel_4, GameSys.Instance.WeaponLevel_5, GameSys.Instance.WeaponLevel_6, GameSys.Instance.WeaponLevel_7, GameSys.Instance.WeaponLevel_8, GameSys.Instance.WeaponLevel_9, GameSys.Instance.WeaponLevel_10 };
                RewardBoxOpenLevel = 0;//极限挑战包无新手关卡
            }
            else if (GameSys.Instance.levelMore)
            {
                maxWeaponRewardLV = 50;
                BoxLVForNewVersion = new List<int>() { 30, 10, 20, 10, 30, 40, 50, 30, 20, 10 };
                RewardBoxOpenLevel = 0;
            }
            else
            {
                BoxLVForNewVersion = new List<int>() { 10, 1, 4, 2, 8, 6, 10, 6, 4, 2 };
            }
            // BoxRewardLevels now refers to the same list object as BoxLVForNewVersion. The key
            // filter that follows keeps first-seen order: the normal table with RewardKeyOpenLevel
            // 1 yields 10, 1, 4, 2, 8, 6, while the second table with an open level of 25 yields
            // 30, 40, 50.
            BoxRewardLevels = BoxLVForNewVersion;
        }
        // Keys (and coins) wait at the box levels from the key-opening level on.
        KeyRewardLevels = BoxRewardLevels.Where(l => l >= RewardKeyOpenLevel).Distinct().ToList();

        KeyContainer.GetComponent<Text>().text = "";
        Animation.AddClip(Animation.GetComponentInChildren<Animation>().GetClip("Close"), "Close");

        // The lists are recreated on each call, so the track only holds items from this build.
        DotPos = new List<Vector2>();
        Lines = new List<Image>();
        Items = new List<BattleResultItem>();

        //战斗进度条
        CreateBoxs(false);

        // KeysAnim finds dots by name, so it has to follow the item creation above, which names
        // them; MoveAnim then scrolls the track and chains into RewardAnim.
        KeysAnim(IsNewRewardLevel);

        //创建箭头走到下一宝箱位置
        ArrowAnim();
        MoveAnim();
    }
    /// <summary>
    /// Boxes are created first; keys, coins and the weapon preview follow only when gunInEnd is
    /// false, which is the value the one call here passes.
    /// </summary>
    private void CreateBoxs(bool gunInEnd)
    {
        //固定10个宝箱
        CreateBox();

        if (!gunInEnd)
        {
            CreateKeys();

            CreateCoins();

            CreateWeapon();
        }
    }

    private void CreateBox()
    {
        //宝箱  三个资源
        CreateItem(SettleRewardType.Box, BoxRewardLevels);
    }
    private void CreateKeys()
    {
        //宝箱钥匙
        CreateItem(SettleRewardType.Key, KeyRewardLevels);
    }
    private void CreateCoins()
    {
        //挑战金币奖励
        CreateItem(SettleRewardType.Coin, KeyRewardLevels);
    }
    /// <summary>
    /// A value of 1 in shopUnlockType_11 selects the 90-level weapon schedule; any other value uses
    /// the 60-level one.
    /// </summary>
    private void CreateWeapon()
    {
        if (quarolio.GlobalDefine.GetUserProxy().miscData.purchasedData.shopUnlockType_11 == 1)
        {
            CreateWeaponModel_10_90();
        }
        else
        {
            CreateWeaponModel_10_60();
        }
    }

    /// <summary>
    /// The weapon level is hit when CurrLevel + 1 equals 10 × k for k from 1 to 9; for example,
    /// CurrLevel 29 gives level 30, which matches k = 3. Exceptions are caught and discarded so
    /// that the rest of the panel setup continues.
    /// </summary>
    private void CreateWeaponModel_10_90()
    {
        try
        {
            int weaponID = 0;//不是武器
            int unlockKey = 90 / 9;//90关可得九把武器
            for (int i = 0; i < 9; i++)
            {
                if (CurrLevel + 1 == unlockKey * (i + 1))
                {
                    weaponID = quarolio.GlobalDefine.GetUserProxy().miscData.purchasedData.currShootEffectID_12;
                }
            }

            // On a weapon level, the weapon is marked in commonProp_E locally, remembered for
            // OnClickReward and shown in weaponUI. Any other level previews the darts weapon from
            // currShootEffectID_13 instead.
            if (weaponID > 0)
            {
                //0是0元解锁
                quarolio.GlobalDefine.GetUserProxy().miscData.purchasedData.commonProp_E[weaponID] = 1;
                weaponId = weaponID;
                isRewardWeapon = true;
                weaponUI.ChangeWeaponTo((uint)weaponID, 2);
            }
            if (weaponID <= 0)
            {
                weaponID = quarolio.GlobalDefine.GetUserProxy().miscData.purchasedData.currShootEffectID_13;
                weaponUIDarts.ChangeWeaponTo((uint)weaponID, 2, true);
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Same flow as the 90-level schedule but with six weapons, at levels 10, 20 and so on up to
    /// 60.
    /// </summary>
    private void CreateWeaponModel_10_60()
    {
        try
        {
            int weaponID = 0;//不是武器
            int unlockKey = 60 / 6;//60关可得六把武器
            for (int i = 0; i < 6; i++)
            {
                if (CurrLevel + 1 == unlockKey * (i + 1))
                {
                    weaponID = quarolio.GlobalDefine.GetUserProxy().miscData.purchasedData.currShootEffectID_12;
                }
            }
            if (weaponID > 0)
            {
                //0是0元解锁
                quarolio.GlobalDefine.GetUserProxy().miscData.purchasedData.commonProp_E[weaponID] = 1;
                weaponId = weaponID;
                isRewardWeapon = true;
                weaponUI.ChangeWeaponTo((uint)weaponID, 2);
            }
            if (weaponID <= 0)
            {
                weaponID = quarolio.GlobalDefine.GetUserProxy().miscData.purchasedData.currShootEffectID_13;
                weaponUIDarts.ChangeWeaponTo((uint)weaponID, 2, true);
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Spawns one PosItem under Dots for each level in pos and initializes it with the type, that
    /// level and CurrLevel. Boxes are stacked up the track with a line each and are named by their
    /// one-based track position, not by the level value in pos. Key and coin items stay at (0,
    /// ItemOffsetY) and record their positions.
    /// </summary>
    private void CreateItem(SettleRewardType type, List<int> pos)
    {
        try
        {
            for (int i = 0; i < pos.Count; i++)
            {
                GameObject clone = Instantiate(PosItem) as GameObject;
                BattleResultItem ui = clone.GetComponent<BattleResultItem>();

                clone.transform.SetParent(Dots.transform, false);
                clone.transform.localPosition = new Vector3(0.0f, ItemOffsetY, 0.0f);
                ui.SetUIInfo(type, pos[i], CurrLevel);
                Items.Add(ui);

                if (type == SettleRewardType.Box)
                {
                    clone.name = "dot_" + (IndexLevel + 1) + "_1";
                    clone.transform.localPosition = new Vector2(0, IndexLevel * pathOffset + 40);//路径上突出于中心（路径中心已上移判断中心位置）
                    GameObject lineClone = Instantiate(linePoint) as GameObject;
                    lineClone.transform.SetParent(Dots.transform, false);
                    lineClone.transform.localPosition = new Vector2(-1 * (IndexLevel * pathOffset), ItemOffsetY - 150);
                    lineClone.name = "line_" + (IndexLevel + 1) + "_" + (i + 1);

                    // Boxes up to the best level reached show as passed.
                    if (MaxLevel >= IndexLevel + 1)
                        clone.GetComponent<BattleResultItem>().SetBoxState(1);//说明已经完成的关卡宝箱显示结果
                    else
                    {
                        // The first unreached box is created closed and ends the loop, so later
                        // boxes are not created. With MaxLevel 3, boxes sit at y 40, 890 and 1740
                        // as passed, a closed fourth box sits at y 2590, and IndexLevel ends at 3.
                        clone.GetComponent<BattleResultItem>().SetBoxState(0);
                        break;
                    }
                    // The continue keeps boxes out of DotPos; only key and coin items are recorded
                    // there.
                    IndexLevel++;
                    continue;
                }

                //记录奖励点位置
                DotPos.Add(clone.transform.localPosition);
            }
        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// Scrolls the object named "Dots" in 0.4 seconds. When CurrLevel + 1 is a box level, it stops
    /// at that level's height; otherwise it goes to a height reduced by the accuracy share of one
    /// step. Both paths finish in RewardAnim.
    /// </summary>
    private void MoveAnim()
    {
        var Obj = GameObject.Find("Dots");

        for (int i = 0; i < BoxRewardLevels.Count; i++)
        {
            if (CurrLevel + 1 == BoxRewardLevels[i])
            {
                // For box level 10 the target is 10 * 850 - 290 = 8210; the return skips the
                // percentage scroll below.
                var topPos = new Vector2(0, BoxRewardLevels[i] * pathOffset - 290);
                LeanTween.moveLocal(Obj, topPos, .4f).setEase(LeanTweenType.easeSpring).setOnComplete(RewardAnim);
                return;
            }
        }

        // Past rewardMaxLevel the index is maxWeaponRewardLV instead of CurrLevel; for example,
        // CurrLevel 5 with accuracy_rate 40 gives 4250 - 340 - 290 = 3620.
        var _index = maxWeaponRewardLV;
        if (CurrLevel < rewardMaxLevel)
            _index = CurrLevel;

        //没有奖励关卡还是通过百分比移动
        var pos = new Vector2(0, _index * pathOffset - (ShootParam.accuracy_rate / 100f) * pathOffset - 290);
        LeanTween.moveLocal(Obj, pos, .4f).setEase(LeanTweenType.easeSpring).setOnComplete(RewardAnim);
    }

    /// <summary>
    /// Acts only when CurrLevel + 1 is a key level. After 0.4 seconds it looks up the dot named
    /// with that level, reveals its key, points the dot's click button at ShowRewardBox, and flies
    /// and shrinks KeyContainer into Container before writing ShootParam.box into it.
    /// </summary>
    private void RewardAnim()
    {
        var hasTarget = false;
        var tLevel = 0;

        for (int i = 0; i < KeyRewardLevels.Count; i++)
        {
            if (CurrLevel + 1 == KeyRewardLevels[i])
            {
                tLevel = KeyRewardLevels[i];
                hasTarget = true;
                break;
            }
        }

        if (!hasTarget) return;

        LeanTween.delayedCall(.4f, delegate ()
        {
            var count = ShootParam.box;
            // Children 0 and 13 are taken by index, so the item prefab has to keep that child
            // order; a dot with this name must exist when the delayed call fires.
            var child = GameObject.Find("dot_" + tLevel + "_1").transform.GetChild(0).gameObject;
            var click = GameObject.Find("dot_" + tLevel + "_1").transform.GetChild(13).gameObject;
            // The key's world x and y are written as KeyContainer's local position.
            KeyContainer.transform.localPosition = new Vector2(child.transform.position.x, child.transform.position.y);

            child.SetActive(true);
            GameObject.Find("dot_" + tLevel + "_1").transform.Find("KeyClose").gameObject.SetActive(true);
            click.GetComponent<Button>().onClick.RemoveAllListeners();
            click.GetComponent<Button>().onClick.AddListener(ShowRewardBox);

            LeanTween.move(KeyContainer, Container.transform.position, .4f).setDelay(.25f).setEase(LeanTweenType.easeOutQuart);
            LeanTween.scale(KeyContainer, new Vector3(.5f, .5f, .5f), .4f).setDelay(.25f).setOnComplete(delegate ()
            {
                KeyContainer.GetComponent<Text>().text = count + "";
                LeanTween.scale(KeyContainer, new Vector3(.5f, .5f, .5f), .5f);
            }).setEase(LeanTweenType.easeOutQuart);
        });
    }
    /// <summary>
    /// Counts key dots whose first child's Image is enabled, resets the counter to 0, then flies
    /// each counted dot into the key container, raising the counter as each one lands. The delay
    /// expression is constant false, so the delay is 0.
    /// </summary>
    private void KeysAnim(bool isNewLvel)
    {
        var count = 0;
        var keyDots = new List<GameObject> { };
        for (int i = 0; i < KeyRewardLevels.Count; i++)
        {
            var dot = GameObject.Find("dot_" + KeyRewardLevels[i] + "_1");
            if (dot != null && dot.transform.GetChild(0).GetComponent<Image>().enabled)
            {
                count++;
                keyDots.Add(dot);
            }
        }

        KeyContainer.GetComponentInChildren<Image>().enabled = false;
        KeyContainer.GetComponentInChildren<Text>().text = 0 + "";
        KeyContainer.GetComponentInChildren<Image>().enabled = true;

        LeanTween.delayedCall(false ? .7f : 0f, delegate ()
        {
            for (int i = 0; i < count; i++)
            {
                // The for variable is shared across iterations, so a copy is taken to let each
                // callback show its own count (1, 2, 3 and so on).
                int index = i;
                KeysContainerAnim(keyDots[i].transform, () =>
                {
                    KeyContainer.GetComponentInChildren<Text>().text = (index + 1) + "";
                });
            }
        });
    }

    /// <summary>
    /// Bobs the object named "Arrow" between y 0 and -60 at x 305, half a second each way, and
    /// restarts itself on completion, so the loop runs for as long as the tween chain is not
    /// cancelled.
    /// </summary>
    private void ArrowAnim()
    {
        var top = new Vector2(305f, 0f);
        var bottom = new Vector2(305f, -60f);
        var arrow = GameObject.Find("Arrow");

        LeanTween.moveLocal(arrow, top, .5f).setOnComplete(delegate ()
        {
            LeanTween.moveLocal(arrow, bottom, .5f).setOnComplete(ArrowAnim);
        });
    }

    /// <summary>
    /// Sends a KEY ItemUpdate with a change of -1; any exception is caught and discarded.
    /// </summary>
    private void UpdateKeyUI(int keyCount)
    {
        try
        {
            PlayerProxy player = GameSys.Instance._ModelMgr.GetModel<PlayerProxy>();
            var obj = new quarolio.ItemUpdate
            {
                index_id = (uint)quarolio.MiscItemType.KEY,
                target_amount = 0,
                target_amount_change = -1
            };
            GameSys.Instance._NetMgr.SendMessage(obj);
        }
        catch (Exception ex)
        {
        }

    }

    /// <summary>
    /// When active, it sets DollarLevel to StartDollarLevel plus CurrLevel before updating gold
    /// from the BOX source; otherwise it updates gold from BOX_FREE. Exceptions are discarded.
    /// </summary>
    private void UpdateSlotUI(bool active)
    {
        try
        {
            if (active)
            {
                //赌场次数兼容 起始到关卡更新
                GlobalDataManager.Instance.DollarLevel = GlobalDataManager.Instance.StartDollarLevel + CurrLevel;//宝箱等开启后创建轮盘计算数据
                Slot.UpdateCapital(quarolio.MiscItemType.GOLD, ShotBow.SOURCE.BOX);
            }
            else
            {
                Slot.UpdateCapital(quarolio.MiscItemType.GOLD, ShotBow.SOURCE.BOX_FREE);
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Returns the first item whose Index matches, or null when none does.
    /// </summary>
    private BattleResultItem FindRewardItem(int index)
    {
        return Items.Find(item => item.Index == index);
    }

    /// <summary>
    /// After two seconds it re-shows the Next button and makes it clickable on a win, or re-shows
    /// Replay on a loss.
    /// </summary>
    private void BtnEnabled(bool isWin)
    {
        LeanTween.delayedCall(2f, delegate ()
        {
            if (isWin)
            {
                BtnNext.gameObject.SetActive(true);
                BtnNext.gameObject.GetComponent<Button>().interactable = true;
            }
            else
            {
                BtnReplay.gameObject.SetActive(true);
            }
        });
    }

    /// <summary>
    /// For the key level that matches CurrLevel + 1, it hides the lock and closed box, shows child
    /// 17, plays Open on child 0 and disables the child 13 button so the box opens only once, then
    /// starts the slot machine.
    /// </summary>
    private void ShowRewardBox()
    {
        for (int i = 0; i < KeyRewardLevels.Count; i++)
        {
            if (CurrLevel + 1 == KeyRewardLevels[i])
            {
                // Transform.Find looks only at direct children, so the dot must sit directly under
                // KeyContainer's parent.
                KeyContainer.transform.parent.Find("dot_" + KeyRewardLevels[i] + "_1").transform.Find("KeyClose").gameObject.SetActive(false);
                KeyContainer.transform.parent.Find("dot_" + KeyRewardLevels[i] + "_1").transform.Find("box_1(Clone)").gameObject.SetActive(false);
                KeyContainer.transform.parent.Find("dot_" + KeyRewardLevels[i] + "_1").transform.GetChild(17).gameObject.SetActive(true);
                GameObject.Find("dot_" + KeyRewardLevels[i] + "_1").transform.GetChild(0).GetComponent<Animation>().Play("Open");
                GameObject.Find("dot_" + KeyRewardLevels[i] + "_1").transform.GetChild(13).GetComponent<Button>().interactable = false;
                ShowSlotMachine();
                break;
            }
        }
    }
    /// <summary>
    /// On a box level, DollarLevel is based on that box level rather than on CurrLevel, unlike
    /// UpdateSlotUI; for example, a start of 100 with box level 10 gives 110.
    /// </summary>
    private void ShowSlotMachine()
    {
        for (int i = 0; i < BoxRewardLevels.Count; i++)
        {

            if (CurrLevel + 1 == BoxRewardLevels[i])
            {
                GlobalDataManager.Instance.DollarLevel = GlobalDataManager.Instance.StartDollarLevel + BoxRewardLevels[i];
                Slot.UpdateCapital(quarolio.MiscItemType.GOLD, ShotBow.SOURCE.BOX);
                break;
            }
        }
    }

    /// <summary>
    /// Shows the money, claims the reward when CanClaim allows it, and then updates slot gold from
    /// BOX_FREE on every click, whether or not a claim happened.
    /// </summary>
    private void OnClickReward()
    {
        TxtDollar.text = ShootParam.money + "";

        if (CanClaim())
        {
            //宝箱结算特殊处理
            string _name = CurrLevel + 1 > rewardMaxLevel ? "dot_" + this.rewardMaxLevel + "_1" : "dot_" + (CurrLevel + 1) + "_1";
            GameObject.Find(_name).transform.GetChild(12).GetComponent<Button>().interactable = false;

            if (!IsNewRewardLevel)
            {
                if (Slot.Instance != null)
                {
                    UpdateSlotUI(true);
                }
            }
            else
            { //领取奖励
                // The new reward mode sends a KeyUpdate of +1 first, then one message chosen by
                // rewardType: keys (0), gold (1), props and magic item 5 (2), or the weapon unlock
                // (3).
                var obj0 = new quarolio.KeyUpdate
                {
                    index_id = 0,
                    target_amount = 0,
                    target_amount_change = 1
                };
                GameSys.Instance._NetMgr.SendMessage(obj0);

                if (ShootParam.rewardType == 0)
                {
                    var obj1 = new quarolio.ItemUpdate
                    {
                        index_id = (uint)quarolio.MiscItemType.KEY,
                        target_amount = 0,
                        target_amount_change = (uint)ShootParam.rewardCount
                    };
                    GameSys.Instance._NetMgr.SendMessage(obj1);
                }
                else if (ShootParam.rewardType == 1)
                {
                    Slot.UpdateCapital(quarolio.MiscItemType.GOLD, ShotBow.SOURCE.SETTLE);
                }
                else if (ShootParam.rewardType == 2)
                {
                    Prop.Instance.Create((int)ShootParam.rewardCount, 0);
                    //奖励地雷
                    var obj2 = new MagicUpdate
                    {
                        index_id = 5,
                        amount = ShootParam.rewardCount
                    };
                    GameSys.Instance._NetMgr.SendMessage(obj2);
                }
                else if (ShootParam.rewardType == 3)
                {
                    // Any earlier weapon clone is destroyed immediately, so it is gone before the
                    // unlock message is sent.
                    GameObject lastWeaponClone = GameObject.Find("CurWeaponClone");
                    if (lastWeaponClone != null)
                    {
                        GameObject.DestroyImmediate(lastWeaponClone);
                    }
                    if (isRewardWeapon)
                    {
                        Debug.Log("星星:" + weaponId);
                        //公共属性
                        var obj3 = new PurchasedUnlockCommonProp
                        {
                            prop_id = weaponId,
                            prop_type = 11
                        };
                        GameSys.Instance._NetMgr.SendMessage(obj3);
                    }
                }
            }
        }

        UpdateSlotUI(false);
    }

    public void SetCurrency()
    {
        PlayerProxy _myProxy = GameSys.Instance._ModelMgr.GetModel<PlayerProxy>();
    }

    private void PlayParachuteAni(int level)
    {
    }

    /// <summary>
    /// CurrLevel + 1 is the level just shown, so the next level is CurrLevel + 2; event timing
    /// starts before the switch.
    /// </summary>
    private void EnterLevelOnClick()
    {
        MagicUtil.StartEventTiming();

        PlayerProxy player = GameSys.Instance._ModelMgr.GetModel<PlayerProxy>();
        // The next level is entered.
        JumpToScene(CurrLevel + 2);
    }

    /// <summary>
    /// Replays through the same switch path, using cur_round + 1 as the level.
    /// </summary>
    private void Replay()
    {
        JumpToScene(ShootParam.cur_round + 1);
    }

    /// <summary>
    /// Does nothing during the login or stage wrapper flows. It maps the level to one of six orders
    /// to find the stage config, sets the boss flag and scene type, stores the level in user data,
    /// sends StageEnter, destroys the panel and loads the next scene. A missing config logs and
    /// returns before any of that state changes.
    /// </summary>
    private void LevelSwitch(int level, Action callback = null)
    {
        if (MagicUtil.IsInLoginFlow)
        {
            return;
        }
        if (MagicUtil.IsInStageWrapperFlow)
        {
            return;
        }

        StageWrapperData wrapper = new StageWrapperData();
        wrapper.stageID = level;
        // Orders cycle from 1 to 6: level 1 gives 1, level 6 gives 6, level 7 gives 1, and level 0
        // is mapped to 6.
        var order = (level == 0) ? 6 : ((level - 1) % 6 + 1);
        int stageID = GlobalDataManager.Instance.GetLevelIdByOrder(GlobalDataManager.BattleType.Normal, order);

        //设置boss特效、第13关开关场景
        int n1 = 0;
        // For level 0, n1 stays 0 and the boss flag is cleared; otherwise a stage ID ending in
        // 013, such as 2013, sets it.
        if ((level - 1) >= 0)
        {
            n1 = stageID % 1000;
        }
        if (n1 == 13)
        {
            BossStageChecker.BossLatest.State = true;
        }
        else
        {
            BossStageChecker.BossLatest.State = false;
        }

        var item = GlobalDataManager.Instance.GetLevelItemById(GlobalDataManager.BattleType.Normal, stageID);
        if (item == null)
        {
            Debug.LogError("切换关卡失败, 没找到配置数据, battleType:" + GlobalDataManager.BattleType.Normal + ", levelID: " + stageID);
            return;
        }
        GlobalDataManager.Instance.SetLevelItem(item);
        // A stage with a background uses the pooled scene at index 2; otherwise RedGreen stages
        // get Normal2, others get Normal, and the general scene is used. Both paths load
        // StageLevelChange.
        if (!string.IsNullOrEmpty(item.stageBG))
        {
            GlobalDataManager.Instance.SceneType = (int)GameSceneType.StageBg;
            var sceneList = StageBGPoolManager.Instance.GetStageBGById(item.stageBG, 0, GlobalDataManager.BattleType.Normal);
            SceneData.instance._the_set.getObjs("sceneReplace").children[0] = sceneList[2];
            GameSys.Instance.LoadBg<StageLevelChange>("StageLevelChange");
        }
        else
        {
            if (item.stageType == (int)StageType.RedGreen)
            {
                GlobalDataManager.Instance.SceneType = (int)GameSceneType.Normal2;
            }
            else
            {
                GlobalDataManager.Instance.SceneType = (int)GameSceneType.Normal;
            }
            SceneData.instance._the_set.getObjs("sceneReplace").children[0] = SceneData.instance._mains["general_scenes"];
            GameSys.Instance.LoadBg<StageLevelChange>("StageLevelChange");
        }

        UserProxy _userProxy = (UserProxy)GameSys.Instance._ModelMgr.GetModel<UserProxy>();
        _userProxy.miscData.major_info.stage_id = level;
        // The level switched to is the one the next fight plays.
        EnterViewPanel.OnLevelEnter(level);
        
        PlayerProxy _myProxy = PlayerProxy.Instance;
        // Pulls maxlevel down to the target level when it is higher, so after this it is
        // never above level.
        if (level < _myProxy.maxlevel)
        {
            _myProxy.maxlevel = level;//兼容回档bug
        }
        _userProxy.miscData.major_info.stage_id = level;         
        // maxlevel was just capped at level, so this is false only when level equals it.
        // For example, with maxPassed 5, level 5 gives 6 > 5 and ChangeFlag false, while level 7
        // gives ChangeFlag true.
        if((_myProxy.maxlevel + 1) > _userProxy.miscData.major_info.stage_id)
        {
            GlobalDataManager.Instance.ChangeFlag = false;
        }
        else
        {
            GlobalDataManager.Instance.ChangeFlag = true;
        }

        GlobalDataManager.Instance.IsChangeLevelMask = false;
        _userProxy.miscData.data_changed = true;
        GameSys.Instance._NetMgr.SendMessage<MsgID.StageEnterC_S_>();

        // Cancelling first stops tweens attached to this object from firing on the destroyed
        // panel; Destroy is deferred to the end of the frame, so the scene calls below still run.
        LeanTween.cancel(gameObject);
        Destroy(gameObject);

        // The game goes to Fight unless the level is 740 and levelCompleteReward is not "0". In
        // that case it opens the special stage, shows the crown award with that reward, and then
        // resets the reward to "0" so it is shown once.
        if (level != 740 || (level == 740 && GlobalDataManager.Instance.levelCompleteReward == "0"))
        {
            Lobby.GoToScene(AppRoot.AppSceneName.Fight);
        }
        else
        {      
            Lobby.GoToScene(AppRoot.AppSceneName.Stage);
            UI_Stage._instance.OpenSpecialStage();
            string reward = GlobalDataManager.Instance.levelCompleteReward;
            new UI_TowerEnergyOrCoin().OpenCrownAward(reward);
            GlobalDataManager.Instance.levelCompleteReward = "0";
            GlobalDataManager.Instance.OldStageId = 740;
        }

    }

    /// <summary>
    /// When mStageID is 740 or more, it opens the special stage without loading a scene; otherwise
    /// it loads the Stage scene. Either way, it cancels tweens and destroys the panel.
    /// </summary>
    private void BackBtnOnClick()
    {
        if (mStageID >= 740)
        {
            UI_Stage._instance.OpenSpecialStage();
        }
        else
        {
            Lobby.GoToScene(AppRoot.AppSceneName.Stage);
        }
        LeanTween.cancel(gameObject);
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Cancels the tracked delayed calls by ID, since they are not attached to this object. In the
    /// diving tower mode it clears the result flag and loads the Stage scene.
    /// </summary>
    private void OnDestroy()
    {
        if (TweenLTDescr != null)
        {
            LeanTween.cancel(TweenLTDescr.uniqueId);
            TweenLTDescr = null;
        }
        if (mTweenLTDescr != null)
        {
            LeanTween.cancel(mTweenLTDescr.uniqueId);
            mTweenLTDescr = null;
        }
        if (GlobalDataManager.Instance.IsDivingTower)
        {
            GlobalDataManager.Instance.isShowDivingTowerResult = false;
            Lobby.GoToScene(AppRoot.AppSceneName.Stage);
        }
    }

    /// <summary>
    /// Below the configured lose_reward_level it goes straight to the next level; at or above it,
    /// it shows a popup message instead.
    /// </summary>
    private void OnPhysicalVauleNone(int level)
    {
        if (CurrLevel < AppRoot.GLOBA_CONFIG_SETTING_MANAGER.lose_reward_level)
        {
            EnterLevelOnClick();
        }
        else
        {
            GameSys.Instance._ModelMgr.GetModel<PlayerProxy>();
            GameSys.Instance._UIMgr.getUICanvas().popupBar("战胜敌人将获得宝箱、\n副武器等丰厚体力奖励！");
        }
    }

    private void OnPromptEvaluation(int level, quarolio.ChallengeDataDefine challengeCfg, PlayerProxy pProxy)
    {
    }

    /// <summary>
    /// In the daily tower it shows a toast built from string parts. It then records mStageID as the
    /// old stage, sets the reset flag, and loads WeaponTryOut for levels below 10 or WeaponUp
    /// otherwise, initializing the new component with mStageID in the load callback.
    /// </summary>
    private void CreatEnterPanel(int level)
    {
        TowerType towerType = (TowerType)GlobalDataManager.Instance.battleType;
        if (towerType == TowerType.DailyTower) //日挑
        {
            GameSys.Instance._UIMgr.getUICanvas().popupToast(string.Concat(new string[]{
                "每当完成",
                5.ToString(),
                "次的日",
                "挑",
                "试练",
                "，获得的",
                "钥匙",
                "数量会重置哦"
            }));
        }

        GlobalDataManager.Instance.OldStageId = mStageID;
        GlobalDataManager.Instance.mIsResetGame = 1;
        if (level < 10)
        {
            GameSys.Instance.LoadPanel("WeaponTryOut", delegate (GameObject n)
            {
                n.AddComponent<WeaponTryOut>().TryCptShootEffect(mStageID);
            }, null, null);
        }
        else
        {
            GameSys.Instance.LoadPanel("WeaponUp", delegate (GameObject n)
            {
                n.AddComponent<WeaponUp>().cryShootEffect(mStageID);
            }, null, null);
        }

    }

    /// <summary>
    /// Marks the wrapper as wrapped under the SettlePanel event, clears the completion reward and
    /// the tower battle type, then switches the scene to mStageID.
    /// </summary>
    private void Worker(StageWrapperData wrapperData)
    {
        WrapperData data = wrapperData;
        data.wraped = true;
        data.evtName = "SettlePanel";
        GlobalDataManager.Instance.levelCompleteReward = "0";
        GlobalDataManager.Instance.battleType = (int)TowerType.NoneTower;
        new StageLevelChange().switchScene(mStageID);

    }

    private void PlayMusic(bool win)
    {
        Facade.Instance<MusicManager>().Play(win ? SoundEnum.Victory : SoundEnum.Defeat);
    }

    /// <summary>
    /// Public entry point for level changes; it passes the level unchanged to LevelSwitch.
    /// </summary>
    public void JumpToScene(int level)
    {
        LevelSwitch(level);
    }

    // The reward of the next level can be claimed when the level was won and a box waits there.
    private bool CanClaim()
    {
        // For example, a win with CurrLevel 9 under the normal table is claimable because 10 is in
        // the list, while CurrLevel 10 is not, since 11 is absent.
        return ShootParam.win && BoxRewardLevels.Contains(CurrLevel + 1);
    }

    // Flies a key from its dot into the key container, then calls back.
    private void KeysContainerAnim(Transform key, Action done)
    {
        // Moves the key object itself, not a copy, to the container's world position in 0.4
        // seconds.
        LeanTween.move(key.gameObject, KeyContainer.transform.position, .4f).setOnComplete(done);
    }

    // Plays the receive animation with the claim music; onReceived runs when the animation ends.
    // Returns the time the longer of the two takes.
    public float PalyReceiveAni(Action onReceived, Func<float> playMusic)
    {
        // onReceived is bound to this object, so LeanTween.cancel(gameObject) also drops it.
        // playMusic is invoked after the callback is scheduled; for example, a 1.2-second
        // animation with 2.0 seconds of music returns 2.0.
        WinAnim.Play("Receive");
        float length = WinAnim["Receive"].length;
        LeanTween.delayedCall(gameObject, length, onReceived);
        return Math.Max(length, playMusic());
    }
}
