/*
 * Slides a settings panel in and out and handles its music, sound-effect, quit and rating buttons.
 * OnEnter runs a state machine in status: it picks a direction, starts a 0.2 second LeanTween on
 * the panel's x, and the tween's completion callback stores Show or Hide for the next press. The
 * sound toggles call the switch delegates and redraw both icons from the returned mute type
 * through Init.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class SettingView : MonoBehaviour
{
    /// <summary>
    /// None is the default value of status, so the first press gives Showing.
    /// </summary>
    public enum SettingAnimStatus
    {
        None = 0,
        Show = 1,
        Showing = 2,
        Hide = 3,
        Hiding = 4,
    }
    [SerializeField]
    private RectTransform settingPanel;
    [SerializeField]
    private Button btn;
    [SerializeField]
    private Image bgm;
    [SerializeField]
    private Image soundeff;
    [SerializeField]
    private Button btnBgm;
    [SerializeField]
    private Button btnSoundeff;
    [SerializeField]
    private Button btnQuit;
    [SerializeField]
    private Sprite bgmOn;
    [SerializeField]
    private Sprite bgmOff;
    [SerializeField]
    private Sprite soundOn;
    [SerializeField]
    private Sprite soundOff;

    [SerializeField]
    private Button btn_evaluate;



    private Animator animator;
    /// <summary>
    /// Start fills in a default only while this is still null, so an opener's own switch must be
    /// assigned before Start runs.
    /// </summary>
    public System.Func<VELVEREN.Sound.MuteType> SwitchBGM { private get; set; }
    public System.Func<VELVEREN.Sound.MuteType> SwitchSound { private get; set; }


    void Start()
    {
        // The buttons of the panel, and the sound switches handed to the sound manager unless the
        // opener set them; the icons start from the saved mute flags.
        btn.onClick.AddListener(switchFullSetting);
        btnBgm.onClick.AddListener(BgmSwitch);
        btnSoundeff.onClick.AddListener(SoundSwitch);
        btnQuit.onClick.AddListener(QuitGame);
        btn_evaluate.onClick.AddListener(ToEvaluate);
        if (SwitchBGM == null)
            SwitchBGM = () => VELVEREN.Sound.SoundManager.GetInstance().SwitchMute(VELVEREN.Sound.MuteType.BGM);
        if (SwitchSound == null)
            SwitchSound = () => VELVEREN.Sound.SoundManager.GetInstance().SwitchMute(VELVEREN.Sound.MuteType.Sound);
        Init(VELVEREN.Data.PlayerProxy.Instance.MuteType);
    }
    private bool showOrHide = false;
    private SettingAnimStatus status;

    [SerializeField]
    private Animation ani;
    private List<string> aniClipName = null;
    void GetClips(Animation ani)
    {
        aniClipName = new List<string>();
        foreach (AnimationState clip in ani)
            aniClipName.Add(clip.name);
    }


    void OnClose()
    {
        // Only settled states act here: Show closes the panel through OnEnter, Hide logs a
        // warning, and every other state does nothing.
        switch (status)
        {
            case SettingAnimStatus.Hide:
                Debug.LogWarning("Close:::" + status);
                break;
            case SettingAnimStatus.Show:
                OnEnter();
                break;
        }
    }

    public void OnEnter()
    {
        switch (status)
        {
            case SettingAnimStatus.Showing:
                Debug.LogError("循环显示");
                break;
            case SettingAnimStatus.Hiding:
                Debug.LogError("还没完成关闭");
                break;
            case SettingAnimStatus.Hide:
                showOrHide = true;
                break;
            case SettingAnimStatus.Show:
                showOrHide = false;
                break;
            case SettingAnimStatus.None:
                break;
        }
        // Status is cleared to None before the next state is chosen. A press during Showing or
        // Hiding therefore matches no case below, starts no tween and leaves None until the
        // running tween's callback sets Show or Hide.
        SettingAnimStatus tmp = status;
        status = SettingAnimStatus.None;

        switch (tmp)
        {
            case SettingAnimStatus.Hide:
                status = SettingAnimStatus.Showing;
                break;
            case SettingAnimStatus.Show:
                status = SettingAnimStatus.Hiding;
                break;
            case SettingAnimStatus.None:
                // showOrHide keeps its value from the last settled press and starts false, so None
                // with no earlier press gives Showing.
                status = showOrHide ? SettingAnimStatus.Hiding : SettingAnimStatus.Showing;
                break;
        }
        switch (status)
        {
            case SettingAnimStatus.Showing:
                LeanTween.value(gameObject, delegate (float mount)
                {
                    // localPosition returns a copy, so x is changed on a local and the whole
                    // vector is written back.
                    var tmp1 = settingPanel.localPosition;
                    tmp1.x = mount;
                    settingPanel.localPosition = tmp1;
                }, settingPanel.localPosition.x, -32, .2f).setOnComplete(showFullSettingFinished);
                // The negative y mirrors the button vertically while the panel is shown, and the
                // Hiding branch restores a positive y.
                btn.transform.localScale = new Vector3(0.001045752f, -0.001130365f, 0.001130365f);
                break;
            case SettingAnimStatus.Hiding:
                LeanTween.value(gameObject, delegate (float mount)
                {
                    var tmp1 = settingPanel.localPosition;
                    tmp1.x = mount;
                    settingPanel.localPosition = tmp1;
                }, settingPanel.localPosition.x, -150, .2f).setOnComplete(hideFullSettingFinished);
                btn.transform.localScale = new Vector3(0.001045752f, 0.001130365f, 0.001130365f);
                break;
        }
    }

    //切换打开描绘界面
    public void switchFullSetting()
    {
        OnEnter();
    }

    public void hideFullSettingFinished()
    {
        status = SettingAnimStatus.Hide;
    }
    public void showFullSettingFinished()
    {
        status = SettingAnimStatus.Show;
    }


    public void Init(short mute)
    {
        // The icons follow this value: All mutes both, BGM only music, Sound only effects, and any
        // other value shows both as on.
        VELVEREN.Sound.MuteType mut = (VELVEREN.Sound.MuteType)mute;
        bool mBgm = mut == VELVEREN.Sound.MuteType.All || mut == VELVEREN.Sound.MuteType.BGM;
        bgm.sprite = mBgm ? bgmOff : bgmOn;

        bool mSound = mut == VELVEREN.Sound.MuteType.All || mut == VELVEREN.Sound.MuteType.Sound;
        soundeff.sprite = mSound ? soundOff : soundOn;
    }

    private void BgmSwitch()
    {
        // The icon flips at once from its current sprite. When a switch delegate is set, Init then
        // redraws both icons from the mute type it returns, so that value wins over the local
        // flip.
        bool isMute = bgm.sprite == bgmOn;
        bgm.sprite = isMute ? bgmOff : bgmOn;

        if (SwitchBGM != null)
            Init((short)SwitchBGM());
    }

    private void SoundSwitch()
    {
        bool isMute = soundeff.sprite == soundOn;
        soundeff.sprite = isMute ? soundOff : soundOn;

        if (SwitchSound != null)
            Init((short)SwitchSound());
    }

    private void ToEvaluate()
    {
        // Opens a market URL built from the app's own identifier.
        Application.OpenURL("market://details?id=" + Application.identifier);
    }

    private void QuitGame()
    {
        Application.Quit();
    }
}
