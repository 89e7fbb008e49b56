using System;
using VELVEREN.Sound;
using AW.Game;
using welnobex.Common.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 倒计时UI
/// </summary>
public class CountDownStart : MonoBehaviour
{
    #region 成员变量

    /// <summary>
    /// 动画
    /// </summary>
    [SerializeField]
    private Animation ani;

    /// <summary>
    /// 时间到了的开关
    /// </summary>
    [SerializeField]
    private GameObject goTimeOut;


    /// <summary>
    /// 显示时间为零时的文本
    /// </summary>
    [SerializeField]
    private Text timeOut;

    /// <summary>
    /// 动画的播放速度, 暂停恢复后沿用
    /// </summary>
    private float aniSpeed = 1f;

    #endregion

    #region MonoBehaviour

    // Use this for initialization
    void Start()
    {
        // The text set in the scene serves as the LanguageMgr key and is replaced once, when the
        // object starts.
        timeOut.text = GameLanguage.GetText(timeOut.text);
    }

    #endregion

    #region 接口方法

    /// <summary>
    /// 播放倒计时的动画
    /// </summary>
    public LTDescr PlayCountDownAni(float delayTime)
    {
        // Any running animation is stopped first, so the countdown always restarts from its
        // beginning.
        ani.Stop();
        ani.PlayAction(ActionType.GuideCountdown);
        //快速播放
        GameApplication.Instance.PreciseDelayInvoke(delayTime, () =>
        {
            // The delayed call can fire after this object is destroyed, which is why ani is
            // checked first.
            if (ani != null)
            {
                aniSpeed = 3.0f;
                ani.SetAnimatorSpeed(aniSpeed);
            }
        });
        return null;
    }

    /// <summary>
    /// 暂停动画
    /// </summary>
    public void PauseAni(bool isPause)
    {
        // Resuming goes on at the speed the countdown had before the pause.
        ani.SetAnimatorSpeed(isPause ? 0 : aniSpeed);
    }

    /// <summary>
    /// 时间到了之后的回调
    /// </summary>
    public void OnTimeOut(Action callBack)
    {
        goTimeOut.SetActive(true);
        // The time-out object is shown before the callback runs. A null callback is skipped.
        callBack?.Invoke();
    }

    /// <summary>
    /// 播放结算动画
    /// </summary>
    public void OnSettle()
    {

    }

    /// <summary>
    /// 获取进度条的长度
    /// </summary>
    public float GetAniLength()
    {
        // The length is 0.1 s shorter than the clip, so a 3.0 s clip gives 2.9.
        return ani.GetAniLength(ActionType.GuideCountdown) - 0.1f;
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    public void PlaySound(SoundEnum sound)
    {
        AudioManager.Instance.PlaySound(sound.ToString());
    }

    #endregion
}
