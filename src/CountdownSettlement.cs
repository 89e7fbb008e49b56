/*
 * Shows the settlement panel after a round: it counts the earned dollars and diamonds up on two
 * labels, wires the claim and double-claim buttons, and pays the amounts into MoneySys (and,
 * outside money scenes, into the soldier system). OnSettleCurrency stores the reward data and
 * starts the count; in money scenes it and OnSettleReward_Currency go on to PlayfigureAni, which
 * shows the buttons and plays the enter animation behind the mask. A claim adds the label values
 * to the dollars and diamonds fields and pays them through SetCurrency, with multiple 2 for a
 * double claim. OnReceiveComplete then hides the panel and moves the game on. Nearly every step
 * branches on view.IsMoneyScene().
 */
using UnityEngine;
using UnityEngine.UI;
using AW.UI;
using welnobex.Common.Utils;
using welnobex.Common;
using VELVEREN.Data;
using AW;
using VELVEREN.Sound;
using AW.Game;
using VELVEREN.Util;

/// <summary>
/// 计时结算UI
/// </summary>
public class CountdownSettlement : MonoBehaviour
{
    #region 成员变量

    /// <summary>
    /// 结算层的文本
    /// </summary>
    [SerializeField]
    private Text dollarText;

    /// <summary>
    /// 结算层的文本
    /// </summary>
    [SerializeField]
    private Text diamondText;

    /// <summary>
    /// 领取按钮
    /// </summary>
    [SerializeField]
    private Button clickToReceive;

    /// <summary>
    /// 双倍领取按钮
    /// </summary>
    [SerializeField]
    private Button doubleReward;

    /// <summary>
    /// 结算层的钱
    /// </summary>
    [HideInInspector]
    public int dollars;

    /// <summary>
    /// 结算层的钻
    /// </summary>
    [HideInInspector]
    public int diamonds;

    /// <summary>
    /// 视图代理层(用来获取当前的级别)
    /// </summary>
    [HideInInspector]
    public ShootView view;

    public Transform rectTrans;

    /// <summary>
    /// 动画
    /// </summary>
    [SerializeField]
    private Animation ani;

    /// <summary>
    /// Parent under which TipOfNoEnoughCoin places each tip it creates.
    /// </summary>
    public Transform parents;

    //背景
    [SerializeField]
    private Image Box;

    //领取货币时animation
    [SerializeField]
    private Transform rewardLoading;

    //无足够资金
    private GameObject NoEnoughCoin;

    //国语的领取
    public GameObject cn_Get;

    //英语的领取
    public GameObject en_Get;

    //国语的双倍领取
    public GameObject cn_GetDouble;

    //英语的双倍领取
    public GameObject en_GetDouble;

    [HideInInspector]
    public bool isReward;

    /// <summary>
    /// Set by OnSettleReward_Currency; the claim buttons of non-money scenes show it again, so that
    /// call must come before those buttons are clicked.
    /// </summary>
    private UnlockPanel3D unlockPanel3D;

    /// <summary>
    /// Its sprite is replaced by GetDoubleTipsSprite when a double claim is made.
    /// </summary>
    [SerializeField]
    private Image doubleTips;

    /// <summary>
    /// Multiple tips for screens narrower than 16:9.
    /// </summary>
    [SerializeField]
    private Sprite buff_1, buff_2, buff_4;

    /// <summary>
    /// Multiple tips for screens of 16:9 or wider.
    /// </summary>
    [SerializeField]
    private Sprite buff_1_New, buff_2_New, buff_4_New;

    /// <summary>
    /// Set when the receive animation started by OnDouble begins.
    /// </summary>
    [HideInInspector]
    public bool isWinPanel;

    [SerializeField]
    private WinOrLosePanel winOrLose;

    [SerializeField]
    private BattleResultPanel battleResultPanel;

    /// <summary>
    /// Switched from img_old to img_new when that receive animation begins.
    /// </summary>
    public Image btn_img;

    public Sprite img_old;

    public Sprite img_new;
    #region Animator
    /// <summary>
    /// LeanTween handles of the mask and the settle animation, kept so OnDestroy can cancel them
    /// and no tween calls back into a destroyed panel.
    /// </summary>
    private LTDescr ltd_1;
    private LTDescr ltd_2;
    #endregion

    #endregion

    #region MonoBehaviour

    private void Awake()
    {
        // The settlement config sets one uniform scale for all three axes.
        float scale = Game.self.bgRight.settlement.aniScale;
        transform.localScale = new Vector3(scale, scale, scale);
        // The settlement sits in the battle screen that it settles.
        view = GetComponentInParent<ShootView>();
    }
    private void OnDestroy()
    {
        if (ltd_1 != null) LeanTween.cancel(ltd_1.id);
        if (ltd_2 != null) LeanTween.cancel(ltd_2.id);
    }
    #endregion

    #region 对象方法

    //设置按钮和周围字是英文还是汉字
    private void SetButtonLanguage()
    {
        // Loads the prefab that TipOfNoEnoughCoin instantiates, so a tip can only be shown after
        // this has run.
        NoEnoughCoin = UtilityCachePool.Load(RS.NoEnoughCoinTips);
        // Money scenes swap the single and the double claim labels; other scenes swap only the
        // single one. Language id 0 activates the cn_ objects, any other id the en_ objects.
        if (view.IsMoneyScene())
        {
            //设置英语
            if (LanguageMgr.GetLanguageId() == 0)
            {
                en_Get.SetActive(false);
                en_GetDouble.SetActive(false);
                cn_Get.SetActive(true);
                cn_GetDouble.SetActive(true);
            }
            else
            {
                en_Get.SetActive(true);
                en_GetDouble.SetActive(true);
                cn_Get.SetActive(false);
                cn_GetDouble.SetActive(false);
            }
        }
        else
        {
            if (LanguageMgr.GetLanguageId() == 0)
            {
                en_Get.SetActive(false);
                cn_Get.SetActive(true);
            }
            else
            {
                en_Get.SetActive(true);
                cn_Get.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 结算货币
    /// </summary>
    public void OnSettleCurrency(PlayerShootParam param)
    {
        // PlayMilkFlutter reads the data stored here through DataHelper.CurRewardDatas, so the
        // update has to come first.
        this.gameObject.SetActive(true);
        MutiRewardDatas milkDatas = new MutiRewardDatas(param.PlayerID, param.DollarChange, param.DiamondChange, 0, 1, view.MilkItemID, view.CurrentLevel);
        DataHelper.UpdateMutiRewardDatas(milkDatas);

        PlayMilkFlutter();
        //先隐藏结算界面的领取按钮
        doubleReward.gameObject.SetActive(false);
        // Both buttons stay hidden until PlayfigureAni shows them.
        clickToReceive.gameObject.SetActive(false);

        if (view.IsMoneyScene())
        {
            // 0.5 seconds is the length given to the normal mask before the enter animation plays.
            dollarText.text = "0";
            diamondText.text = "0";
            PlayfigureAni(0.5f);
        }
        else
        {
            //扔到奶牛场
            JavaScriptInterface.Inst.call_FF_BonusBox(param, view.MilkRewardItemID);
        }
    }

    // The reward of the 2D unlock panel: the amounts to settle, with that panel shown.
    public void OnSettleRewardCurrency(int dollars, int diamonds, UnlockPanel unlockPanel)
    {
        // Nothing is paid here; the stored amounts are paid later by SetCurrency.
        this.dollars = dollars;
        this.diamonds = diamonds;
        unlockPanel.gameObject.SetActive(true);
    }

    //开启金币炮台的三星奖励动画
    public void OnSettleReward_Currency(int dollars, int diamonds, UnlockPanel3D unlockPanel3D)
    {
        // The amounts are taken from MoneySys: diamonds from ChangeSoldierNum, dollars from
        // ChangeContribution.
        this.diamonds = MoneySys.Instance.ChangeSoldierNum;
        this.dollars = MoneySys.Instance.ChangeContribution;
        unlockPanel3D.gameObject.SetActive(true);
        this.unlockPanel3D = unlockPanel3D;
        //兵营数据
        sys.SoldierSystem.SetCoin(MoneySys.Instance.ContributionNum);
        sys.SoldierSystem.AddSoldier(MoneySys.Instance.SoldierNum);
        PlayfigureAni(0.5f);
    }

    //播放进入动画
    public void PalyEnterAni()
    {
        // The mask tween comes first so the settle animation plays over it.
        ltd_1 = UIMask.Instance.ActiveMask(MaskType.TypeB, 0.5f);
        ltd_2 = ani.PlayAniAction(ActionType.Settle, () =>
        {
            Vector3 position = transform.localPosition;
            // After the settle animation the panel moves to a random x; for example, a random
            // result of 1 puts it at x = 100.
            position.x = AW.Common.GameUtil.RangeRandom(-1, 1) * 100;
            transform.localPosition = position;
        });
    }

    /// <summary>
    /// 计时结算表格动画
    /// </summary>
    public void PlayfigureAni(float length)
    {
        gameObject.SetActive(true);
        // Besides picking the labels, this loads the no-coin tip prefab.
        SetButtonLanguage();
        clickToReceive.gameObject.SetActive(true);
        UIMask.Instance.PlayNormalMask(() =>
        {
            PalyEnterAni();
        }, length);

        if (view.IsMoneyScene())
        {
            doubleReward.gameObject.SetActive(true);
            // The listeners are added on every call and removed only by a paid claim. Call this once
            // per showing, or a single click runs each handler more than once.
            doubleReward.onClick.AddListener(() =>
            {
                // The view runs its own double flow first; only when it calls back is the tip
                // swapped and the double paid.
                view.OnDoubleTakeCurrency(() =>
                {
                    doubleTips.sprite = GetDoubleTipsSprite();
                    ReceiveDoubleCurrency();
                });
            });
            clickToReceive.onClick.AddListener(ReceiveCurrency);

        }
        else
        {
            // In other scenes both buttons leave the decision to the view, reopen the 3D unlock
            // panel, hide this panel and close the mask.
            doubleReward.onClick.AddListener(() =>
            {
                view.OnDouble();
                unlockPanel3D.gameObject.SetActive(true);
                unlockPanel3D.gameObject.GetComponent<UnlockPanel3D>().gameObject.SetActive(true);
                gameObject.SetActive(false);
                UIMask.Instance.PlayCloseMask();
            });
            clickToReceive.onClick.AddListener(() =>
            {
                view.OnConfirm();
                unlockPanel3D.gameObject.SetActive(true);
                unlockPanel3D.gameObject.GetComponent<UnlockPanel3D>().gameObject.SetActive(true);
                gameObject.SetActive(false);
                UIMask.Instance.PlayCloseMask();
            });
        }
    }

    /// <summary>
    /// 三星关卡的货币奖励
    /// </summary>
    public void ThreeStarCurrency(int level)
    {
        // Adds the counted label scores. Outside money scenes only 80% is added, truncated toward
        // zero: a score of 13 gives (int)10.4 = 10, which also goes to the battery's money.
        if (view.IsMoneyScene())
        {
            dollars += dollarText.GetComponent<CountNumber>().Score;
            diamonds += diamondText.GetComponent<CountNumber>().Score;
        }
        else
        {
            dollars += (int)(dollarText.GetComponent<CountNumber>().Score * 0.8f);
            view.battery.money += (int)(dollarText.GetComponent<CountNumber>().Score * 0.8f);
            diamonds += (int)(diamondText.GetComponent<CountNumber>().Score * 0.8f);
        }
    }

    /// <summary>
    /// 强制播放一次双倍领取的动画 加播放领取的动画
    /// </summary>
    private float OnDouble(bool isWinPanel)
    {
        // Returns whatever PlayDoubleAni or PalyReceiveAni returns.
        doubleTips.sprite = GetDoubleTipsSprite();
        if (view.IsMoneyScene())
        {
            return PlayDoubleAni();
        }
        else
        {
            return battleResultPanel.PalyReceiveAni(() =>
            {
                this.isWinPanel = isWinPanel;
                btn_img.sprite = img_new;
                PalyEnterAni();
            }, () =>
            {
                // Music gets 1 when the last button state was Douclick, otherwise 2. When it
                // finishes, activity mode reports the treasure change; otherwise a gold-boss level
                // is re-entered and any other level continues.
                return winOrLose.Music(GameArena.BtnClickStatus == GameArena.BtnClickednNum.Douclick ? 1 : 2, view.GetTreasure(), () =>
                {
                    if (ActivityMgr.IsActivityMode)
                    {
                        ActivityMgr.OnTreasureChange();
                    }
                    else
                    {
                        if (MonsterSys.IsGoldBoss(GameArena.Instance.Level))
                            view.ReEntry();
                        else
                            view.Continue();
                    }
                });
            });
        }
    }

    /// <summary>
    /// 设置奖励的钱和钻,并且播放设置动画
    /// </summary>
    private void ReceiveCurrency()
    {
        // int.Parse throws a FormatException if a label does not hold integer text.
        dollars += int.Parse(dollarText.text);
        diamonds += int.Parse(diamondText.text);
        // In a TreasureShoot game with nothing earned, a tip is shown and nothing is paid.
        // SetCurrency is skipped, so the listeners stay and the button can be clicked again.
        if (MoneySys.Instance.GameType == (int)GameType.TreasureShoot && dollars == 0 && diamonds == 0)
        {
            TipOfNoEnoughCoin();
            DebugEx.LogError("没有获取到泰坦币 异常");
            return;
        }
        // Pays before any animation starts and removes the listeners at once, so a second click
        // cannot pay twice.
        SetCurrency();
        if (!view.IsMoneyScene())
        {
            battleResultPanel.PalyReceiveAni(() =>
            {
                OnReceiveComplete();
            }, () =>
            {
                // Music type 1 marks a plain claim; PlayDoubleAni uses 2.
                return winOrLose.Music(1, view.GetTreasure(), () =>
                {
                    OnReceiveComplete();
                });
            });

        }
        else
        {
            UIMask.Instance.PlayCloseMask();
            // The panel closes only when the Common animation ends.
            ani.PlayAniAction(ActionType.Common, OnReceiveComplete);
        }
    }

    private void OnReceiveComplete()
    {
        this.gameObject.SetActive(false);
        // Unless the game type is GoldShoot, the current state is cast to BoardClear; the cast
        // throws an InvalidCastException if that state is of another type.
        if (MoneySys.Instance.GameType != (int)GameType.GoldShoot)
            ((BoardClear)GameManager.Instance.GetCurState()).OnLoadScene();
        if (ActivityMgr.IsActivityMode)
        {
            ActivityMgr.OnTreasureChange();
        }
    }

    /// <summary>
    /// 广告点击在主界面已经领取一次,这儿只播放一次领取动画
    /// </summary>
    private void ReceiveDoubleCurrency()
    {
        // Only money scenes add the label amounts here; elsewhere the fields keep what earlier
        // calls set.
        if (view.IsMoneyScene())
        {
            dollars += int.Parse(dollarText.text);
            diamonds += int.Parse(diamondText.text);
        }
        // With nothing to pay, a tip is shown and the listeners stay in place.
        if (dollars == 0 && diamonds == 0)
        {
            TipOfNoEnoughCoin();
            return;
        }

        if (view.IsMoneyScene())
        {
            // The double pays twice the totals, once.
            SetCurrency(2);
            doubleReward.gameObject.SetActive(false);
            //主界面播放双倍领领取的动画
            UIMask.Instance.PlayCloseMask();
            // Chain of animations: SettleOther, then the loading and the receive button are
            // hidden, then LavaAni, then OnReceiveComplete.
            ani.PlayAniAction(ActionType.SettleOther, () =>
            {
                rewardLoading.gameObject.SetActive(false);
                clickToReceive.gameObject.SetActive(false);
                ani.PlayAniAction(ActionType.LavaAni, OnReceiveComplete);
            });
        }
        else
        {
            // Other scenes pay nothing here and hand off to call_FF_BonusBox with the ComeBack
            // location.
            JavaScriptInterface.Inst.call_FF_BonusBox(null, AdvertLocation.ComeBack, view.isWin, true);
        }
    }

    /// <summary>
    /// 播放双倍领取
    /// </summary>
    private float PlayDoubleAni()
    {
        if (view.IsMoneyScene())
        {
            // With fields at 0 and labels of 30 and 5, SetCurrency(2) pays 60 dollars and 10
            // diamonds.
            int newDollars = int.Parse(dollarText.text);
            int newDiamonds = int.Parse(diamondText.text);
            dollars += newDollars;
            diamonds += newDiamonds;
            if (MoneySys.Instance.GameType == (int)GameType.TreasureShoot && dollars == 0 && diamonds == 0)
            {
                TipOfNoEnoughCoin();
                DebugEx.LogError("没有获取到泰坦币 异常3");
                return 0f;
            }
            SetCurrency(2);

            doubleReward.gameObject.SetActive(false);
            clickToReceive.gameObject.SetActive(false);
            UIMask.Instance.PlayCloseMask();
            if (view.IsMoneyScene())
            {
                // The SettleOther length is returned so the caller can wait for the animation.
                return ani.GetAniLength(ActionType.SettleOther);
            }
            else
            {
                return battleResultPanel.PalyReceiveAni(() =>
                {
                    SetCurrency(1);
                    this.gameObject.SetActive(false);
                    if (ActivityMgr.IsActivityMode)
                    {
                        ActivityMgr.OnTreasureChange();
                    }
                    else
                    {
                        JavaScriptInterface.Inst.call_FF_BonusBox(null, AdvertLocation.ComeBack, view.isWin);
                    }
                }, () =>
                {
                    return winOrLose.Music(2, view.GetTreasure(), () =>
                    {
                        SetCurrency(1);
                        this.gameObject.SetActive(false);
                        if (ActivityMgr.IsActivityMode)
                        {
                            ActivityMgr.OnTreasureChange();
                        }
                        else
                        {
                            JavaScriptInterface.Inst.call_FF_BonusBox(null, AdvertLocation.ComeBack, view.isWin);
                        }
                    });
                });
            }
        }
        else
        {
            // Adds the counted scores without paying them; the return value 0 means no animation
            // to wait for.
            dollars += dollarText.GetComponent<CountNumber>().Score;
            diamonds += diamondText.GetComponent<CountNumber>().Score;
            if (!view.IsMoneyScene())
            {
                NGUI.NGUITools.SetActive(diamondText.gameObject, false);
            }
            return 0;
        }
    }

    /// <summary>
    /// 设置总的金币/宝石
    /// </summary>
    /// <param name="multiple">倍数</param>
    private void SetCurrency(int multiple = 1)
    {
        // A settlement is paid once: its claim buttons take no more clicks.
        clickToReceive.onClick.RemoveAllListeners();
        doubleReward.onClick.RemoveAllListeners();
        if (view.IsMoneyScene())
        {
            // With multiple 2 and dollars 60, MoneySys receives 120. Money scenes pay dollars as
            // money; other scenes pay them as contribution and then sync the soldier system.
            MoneySys.Instance.AddMoney(dollars * multiple);
            MoneySys.Instance.AddSoldierNum(diamonds * multiple);
        }
        else
        {
            MoneySys.Instance.AddSoldierNum(diamonds * multiple);
            MoneySys.Instance.AddContribution(dollars * multiple);
            sys.SoldierSystem.SetCoin(MoneySys.Instance.ContributionNum);
            sys.SoldierSystem.AddSoldier(MoneySys.Instance.SoldierNum);
        }
    }

    // Counts the labels up to the dollars and diamonds of the settlement, at its multiple.
    private void PlayMilkFlutter()
    {
        // For example, a DollarChange of 50 with Multiple 2 counts the label up to 100.
        MutiRewardDatas datas = DataHelper.CurRewardDatas;
        dollarText.GetComponent<CountNumber>().Play(datas.DollarChange * datas.Multiple);
        diamondText.GetComponent<CountNumber>().Play(datas.DiamondChange * datas.Multiple);
    }

    // The tip of the reward's multiple once doubled (x2, or x4 for a reward already paid twice),
    // in the narrow-screen or the wide-screen style.
    private Sprite GetDoubleTipsSprite()
    {
        // No data gives 1 (buff_1); a Multiple of 1 gives 2 (buff_2); a Multiple of 2 gives 4
        // (buff_4).
        int multiple = DataHelper.CurRewardDatas != null ? DataHelper.CurRewardDatas.Multiple * 2 : 1;
        // Screens narrower than the 16:9 ratio use the old sprite set.
        bool narrow = Camera.main.aspect < CameraControl.ASPECT_RATIO_16TO9;
        if (multiple >= 4)
            return narrow ? buff_4 : buff_4_New;
        if (multiple >= 2)
            return narrow ? buff_2 : buff_2_New;
        return narrow ? buff_1 : buff_1_New;
    }

    private void TipOfNoEnoughCoin()
    {
        GameObject go = Instantiate(NoEnoughCoin);
        // Passing false keeps the prefab's local layout under parents instead of its world
        // position.
        go.transform.SetParent(parents, false);
    }

    #endregion
}
