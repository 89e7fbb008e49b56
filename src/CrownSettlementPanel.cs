/*
 * Settles a won crown round. OnCrownEnter credits the buffed coin total and the raw score to the
 * level model and the purse, and it may mark the challenge complete. It then shows the panel, logs
 * the ad events, plays the open sound, writes the multiplied score and runs the settle animation
 * before calling the caller's callback. SettleCoin also records base and extra gold on the shared
 * PlayerShootParam and keeps the unbuffed coin count in dollar. OnDouble adds a star bonus and
 * returns the score multiplier, so each call changes model state.
 */
using System;
using AW;
using VELVEREN.Data;
using VELVEREN.Sound;
using quarolio;
using UnityEngine;
using UnityEngine.UI;

public partial class CrownSettlementPanel : MonoBehaviour
{
    [SerializeField] private Animation mAni;
    [SerializeField] private GameObject go_heart;
    [SerializeField] private GameObject go_energy;
    [SerializeField] private GameObject go_energy_Bg;
    [SerializeField] private GameObject go_heart_Bg;
    [HideInInspector] public ShootView view;
    [SerializeField] private Text score;
    [SerializeField] private Text coins;
    [SerializeField] private ParticleSystem[] particles;
    [SerializeField] private Text textScore;//胜利回合获得的分数
    [SerializeField] private Image doubleTips;
    [SerializeField] private Sprite buff_1;
    [SerializeField] private Sprite buff_2;
    [SerializeField] private Sprite buff_1_new;
    [SerializeField] private Sprite buff_2_new;

    private PlayerShootParam param_;
    /// <summary>
    /// Unbuffed coin count from the last SettleCoin call, before the coin factor is applied.
    /// </summary>
    private int dollar;

    public Button mButton;

    // The panel sits in the battle screen that it settles.
    private void Awake()
    {
        // GetComponentInParent searches this object and its ancestors, and every other method here
        // dereferences view, so the panel must be created under a ShootView.
        view = GetComponentInParent<ShootView>();
    }
    public void OnCrownEnter(PlayerShootParam param, ChallengeDataDefine challengeCfg, Action callBack)
    {
        param_ = param;
        // Coins and score are credited at entry, before the panel shows, not when the animation
        // ends.
        int coin = SettleCoin(param);
        // The level receives the raw score, and only the text shown below is multiplied by
        // OnDouble's result.
        view.ctrl.model.level.AddValue(ModelDefine.DataType.Score, param.score);
        view.ctrl.model.level.AddValue(ModelDefine.DataType.CoinCount, coin);
        DataMgr.Purse.AddCoin(coin);

        // With no challenge config this asks about ID 0 instead of the next challenge's ID.
        bool nextIsOpen =
            ChallengeModel.GetIsOpencChallenge(challengeCfg != null ? challengeCfg.ID + 1 : 0);
        // The null-conditional makes a null config compare as not equal to 1, so ChallengeComplete
        // is skipped.
        if (challengeCfg?.CrownRoundComplete == 1)
        {
            view.ctrl.ChallengeComplete(nextIsOpen);
        }

        gameObject.SetActive(true);
        YsSdkMgr.Instance.YSHuDongModuleTiming(YSAD.YSAdModuleSwitch.HU_DONG_CAI_DAI_SCORE_CHANGE);
        HuDongYSADLog.YsAdLogMgr.Instance.YSOPShowIncentivizeAd(1, ((int)YS_CaiDaiType.Victory).ToString());
        Facade.Instance<MusicManager>().Play(SoundEnum.UI_ChallengeSettleOpen);

        // If OnDouble returns 2.5 and the score is 101, then 252.5 shows as 252, because
        // Convert.ToInt32 rounds halves to the even number.
        float re = OnDouble();
        score.text = Convert.ToInt32(param.score * re).ToString();

        textScore.text = AW.Module.Language.Get("PASS_TEXTSCORE", param.score);

        // The caller's callback runs only after the Settle animation action completes.
        ani(() => { callBack?.Invoke(); });
    }

    //金币结算
    private int SettleCoin(PlayerShootParam param)
    {
        // For example, 150 coins against a BasicGoldCoin of 100 give extraGold 50, and with a coin
        // factor of 1.5 the method returns 225 while dollar keeps 150. Coins below the base give a
        // negative extraGold. The level lookup must return a level, or reading BasicGoldCoin
        // throws.
        int dollars = (int)param.coins;
        ChallengeLevel level = view.model.ChallengeCfgData.Find(param.levelID);
        int extraGold = dollars - (int)level.BasicGoldCoin;
        param.baseGold = (int)level.BasicGoldCoin;
        param.extraGold = extraGold;
        dollar = (int)dollars;
        return ((int)(dollars * param.buff.GetFactorCoin()));
    }

    //倍数奖励
    private float OnDouble()
    {
        // Adds a star bonus on every call, so calling OnDouble twice adds two.
        view.ctrl.model.sys.star.AddBonus(1);
        Debug.LogFormat("OnPlayerLose DoubleReward = {0}", view.model.Star.DoubleReward);
        // Screens narrower than 16:9 use the older tip sprites and hide the tip by scaling it to
        // zero when there is no double reward. Wider screens only swap sprites and leave the scale
        // as it is.
        if (Camera.main.aspect < CameraControl.ASPECT_RATIO_16TO9)
        {
            doubleTips.gameObject.SetActive(true);
            float x = view.model.Star.DoubleReward;
            float y = view.model.Star.extraItem;
            float z = view.model.Star.additionalProps;
            float result = x + y + z;
            // A zero sum falls back to 1, so the displayed score is not zeroed when no bonus is
            // active.
            result = result == 0 ? 1 : result;
            if (view.model.Star.DoubleReward != 0)
            {
                doubleTips.sprite = buff_1;
                doubleTips.transform.localScale = Vector3.one;
            }
            else
            {
                doubleTips.sprite = buff_2;
                doubleTips.transform.localScale = Vector3.zero;
            }

            return result;
        }
        else
        {
            doubleTips.gameObject.SetActive(true);
            float x = view.model.Star.DoubleReward;
            float y = view.model.Star.extraItem;
            float z = view.model.Star.additionalProps;
            Debug.Log(view.model.Star.DoubleReward + "OnDouble");
            float result = x + y + z;
            result = result == 0 ? 1 : result;

            if (view.model.Star.DoubleReward != 0)
            {
                doubleTips.sprite = buff_1_new;
            }
            else
            {
                doubleTips.sprite = buff_2_new;
            }

            return result;
        }
    }

    //结束
    public void OnSettle()
    {
        // A star count of 0 gives index 1, Star1Total and LevelStar -1. A count of 1 gives index
        // 2, Star2Total and LevelStar 0. A count of 2 or more gives Star3Total and a LevelStar of
        // index minus 2.
        int index = (int)view.ctrl.Level.shootStatis.star + 1;
        var dataType = index == 1 ? DataType.Star1Total : index == 2 ? DataType.Star2Total : DataType.Star3Total;

        view.ctrl.Level.Set(ModelDefine.DataType.LevelStar, index - 2);
        view.model.sys.Add(dataType, 1);
    }

    // Plays the panel's settle animation, then calls back.
    private void ani(Action done)
    {
        mAni.PlayAniAction(ActionType.Settle, done);
    }

    /// <summary>
    /// 蓝色特效
    /// </summary>
    public void PlayFX()
    {
    }

    //播放音效
    public void PlaySound(SoundEnum sound)
    {
    }

    /// <summary>
    /// 金币数量递增特效
    /// </summary>
    public void CoinAnim()
    {
    }
}
