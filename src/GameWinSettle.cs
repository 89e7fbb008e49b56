/*
 * Runs the win-settlement panel. SettleAniPlay computes the buffed coin total and starts a
 * coroutine that counts the coin text up to it before calling the callback. The public
 * SettleAniEvent methods reveal star_1 to star_3 when the star statistic reaches 2, 3 and 4. Each
 * plays its star animation once and schedules the star sound. OnDouble derives the score
 * multiplier from three model values and picks the tip sprite by screen aspect, and OnSettle uses
 * it for the score text and then records level stars and per-star totals. All sounds go through
 * PlaySound to the shared MusicManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AW;
using VELVEREN.Data;
using VELVEREN.Sound;
using UnityEngine;
using UnityEngine.UI;

public class GameWinSettle : MonoBehaviour
{
    [SerializeField] private GameObject star_1;
    [SerializeField] private GameObject star_2;
    [SerializeField] private GameObject star_3;

    [SerializeField] private Text currScore;
    [SerializeField] private Text acquireDollars;

    private Animation animation;

    private PlayerShootParam param_;
    [HideInInspector] public ShootView view;
    [SerializeField] private Animation ani;
    [SerializeField] private GameObject fx;
    [SerializeField] private GameObject mCamera;
    /// <summary>
    /// These flags stop each star animation from replaying, and nothing in this class resets them,
    /// so a reused instance does not replay stars.
    /// </summary>
    private bool isPlay1 = false;
    private bool isPlay2 = false;
    private bool isPlay3 = false;
    [SerializeField] private List<GameObject> list;
    [SerializeField] private Text score;
    [SerializeField] private Image doubleTips;
    [SerializeField] private Sprite buff_1;
    [SerializeField] private Sprite buff_2;
    [SerializeField] private Sprite buff_1_new;
    [SerializeField] private Sprite buff_2_new;

    public Button mButton;
    private void Awake()
    {
        animation = GetComponent<Animation>();
    }

    public void SettleAniPlay(PlayerShootParam param, Action callBack)
    {
        param_ = param;

        // SettleCoin runs before the coroutine starts, so base and extra gold are set on the param
        // at once while the count-up takes time.
        StartCoroutine(Change(SettleCoin(param), callBack));
    }

    private void OnSettle(Action callBack)
    {
        // OnDouble also sets LikeGld to 1 each time it is called.
        float result = OnDouble();
        score.text = Convert.ToInt32(param_.score * result).ToString();
        fx.SetActive(true);
        ShootStatistics statistics = view.ctrl.Level.shootStatis;

        MetaGame metaCfg = view.ctrl.Level.Cfg.GetNowMetaGame();


        // Bonus stages and levels with no meta config leave all star data untouched.
        if (metaCfg == null || metaCfg.GoldType == MetaGameType.BonusStage)
        {
        }
        else if (statistics.star == 0 || statistics.star == 1)
        {
            // Star counts 0 and 1 both add to Star1Total. LevelStar is stored as star plus 2, so 1
            // star stores 3 and 2 stars store 4, and any higher count goes to Star3Total.
            var star = statistics.star + 2;
            view.ctrl.Level.Set(ModelDefine.DataType.LevelStar, (int)star);
            view.model.sys.Add(DataType.Star1Total, 1);
        }
        else if (statistics.star == 2)
        {
            view.ctrl.Level.Set(ModelDefine.DataType.LevelStar, (int)statistics.star + 2);
            view.model.sys.Add(DataType.Star2Total, 1);
        }
        else
        {
            view.ctrl.Level.Set(ModelDefine.DataType.LevelStar, (int)statistics.star + 2);
            view.model.sys.Add(DataType.Star3Total, 1);
        }
    }

    private float OnDouble()
    {
        view.ctrl.model.SetValue(ModelDefine.DataType.LikeGld, 1);
        if (Camera.main.aspect < CameraControl.ASPECT_RATIO_16TO9)
        {
            doubleTips.gameObject.SetActive(true);
            float x = view.ctrl.model.GetValue(ModelDefine.DataType.DoubleCoin);
            float y = view.ctrl.model.GetValue(ModelDefine.DataType.ExtraItem);
            float z = view.ctrl.model.GetValue(ModelDefine.DataType.AdditionalProps);
            float result = x + y + z;
            // For example, DoubleCoin 1, ExtraItem 0.5 and AdditionalProps 0 give 1.5, and all
            // zeros fall back to 1.
            result = result == 0 ? 1 : result;
            if (view.ctrl.model.GetValue(ModelDefine.DataType.DoubleCoin) != 0)
            {
                doubleTips.sprite = buff_1;
                doubleTips.transform.localScale = Vector3.one;
            }
            else
            {
                doubleTips.sprite = buff_2;
                doubleTips.transform.localScale = Vector3.zero;
            }

            // On screens narrower than 16:9 the tip is hidden by scaling it to zero when
            // DoubleCoin is zero. The wider branch below only swaps sprites.
            return result;
        }
        else
        {
            doubleTips.gameObject.SetActive(true);
            float x = view.ctrl.model.GetValue(ModelDefine.DataType.DoubleCoin);
            float y = view.ctrl.model.GetValue(ModelDefine.DataType.ExtraItem);
            float z = view.ctrl.model.GetValue(ModelDefine.DataType.AdditionalProps);
            Debug.Log(view.ctrl.model.GetValue(ModelDefine.DataType.DoubleCoin) + "OnDouble");
            float result = x + y + z;
            result = result == 0 ? 1 : result;

            if (view.ctrl.model.GetValue(ModelDefine.DataType.DoubleCoin) != 0)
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

    public void PlayFigureAni()
    {
        // Stores the star statistic unshifted, unlike OnSettle, which adds 2.
        var level = view.ctrl.Level.shootStatis.star;

        view.ctrl.model.SetValue(ModelDefine.DataType.LevelStar, level);
    }

    private void SetActiveStar(int index)
    {
        // Thresholds start at 2 to match the star checks in the event methods, so a value of 3
        // shows star_1 and star_2.
        star_1.SetActive(index >= 2);
        star_2.SetActive(index >= 3);
        star_3.SetActive(index >= 4);
    }

    //金币结算
    private int SettleCoin(PlayerShootParam param)
    {
        uint dollars = param.coins;
        ChallengeLevel level = ChallengeModel.Instance.ChallengeCfgData.Find(param.levelID);
        // Convert.ToInt32 throws OverflowException if coins exceed int.MaxValue. For example, 150
        // coins with BasicGoldCoin 100 give extraGold 50, and a factor of 1.5 returns 225, with
        // the int cast dropping any fraction.
        int extraGold = Convert.ToInt32(dollars) - ((int)level.BasicGoldCoin);
        param.baseGold = (int)level.BasicGoldCoin;
        param.extraGold = extraGold;

        return ((int)(param.coins * param.buff.GetFactorCoin()));
    }

    /// <summary>
    /// 数字递增特效
    /// </summary>
    /// <param name="vaule">总数</param>
    private IEnumerator Change(int vaule, Action callBack)
    {
        // Counts from 1 to vaule, one step per 0.02 seconds of scaled time, so 50 coins take about
        // a second and play the coin sound five times, at 10, 20, 30, 40 and 50. A vaule of 0 or
        // less skips the loop, leaves the text unchanged and calls back at once.
        int num = 1;
        int num2 = 10;
        while (num <= vaule)
        {
            acquireDollars.text = $"{num}";
            if (num % num2 == 0)
            {
                PlaySound(VELVEREN.Sound.SoundEnum.UI_CoinGain);
            }

            num++;
            yield return new WaitForSeconds(0.02f);
        }
        // The callback fires only after the final number is shown.
        callBack?.Invoke();
    }

    void winOrLoeseMuisic(string name, float delayTime)
    {

    }

    public void SettleAniEventGlod()
    {
        // Invoke schedules OnScoreShow 1.1 seconds later on every qualifying call, even when the
        // star has already played.
        if (view.ctrl.Level.shootStatis.star >= 2)
        {
            if (isPlay1 != true)
            {
                PlayAni(true, star_1);
                isPlay1 = true;
            }


            Invoke(nameof(OnScoreShow), 1.1f);
        }
    }

    public void SettleAniEventSilver()
    {
        if (view.ctrl.Level.shootStatis.star >= 3)
        {
            if (isPlay2 != true)
            {
                PlayAni(true, star_2);
                isPlay2 = true;
            }


            Invoke(nameof(OnScoreShow), 1.1f);
        }
    }

    public void SettleAniEventCopper()
    {
        if (view.ctrl.Level.shootStatis.star >= 4)
        {
            if (isPlay3 != true)
            {
                PlayAni(true, star_3);
                isPlay3 = true;
            }


            Invoke(nameof(OnScoreShow), 1.1f);
        }
    }

    //播放结算动画
    private void PlayAni(bool isPlay, GameObject go)
    {
        // SetActiveStar runs before the isPlay check, so all earned stars appear at once, and then
        // go is forced on and its default clip restarted.
        SetActiveStar((int)view.ctrl.Level.shootStatis.star);
        if (!isPlay) return;
        go.SetActive(true);
        go.GetComponent<Animation>().Play(AnimationCustomName.ClipDefaultName);
    }

    //播放获得星星动画
    public void OnSettleStart()
    {
        ani.gameObject.SetActive(true);
        // Uses the serialized ani, not the Animation component fetched in Awake.
        ani.Play(AnimationCustomName.InGameWinPanelJieSuanAni);
        PlaySound(VELVEREN.Sound.SoundEnum.UI_ChallengeWin);
    }

    public void OnScoreShow()
    {
        PlaySound(VELVEREN.Sound.SoundEnum.UI_StarGain);
    }

    //播放音效
    public void PlaySound(SoundEnum sound)
    {
        Facade.Instance<MusicManager>().Play(sound);
    }
}
