/*
 * Shows and toggles the music and sound-effect mute settings and drives the panel's show and hide
 * animations. Start wires the three buttons, falls back to SoundManager toggles for any switch
 * delegate not assigned beforehand, and paints both icons from the player's stored mute flags.
 * Each toggle takes the new flags returned by its delegate, repaints one icon and saves that
 * setting to LocalDB. status tracks the animation, so switchFullSetting acts only from a settled
 * Show or Hide state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingPanel : MonoBehaviour
{
    [SerializeField]
    private Image bgm;
    [SerializeField]
    private Image soundeff;

    [SerializeField]
    private UnityEngine.UI.Button btnBgm;
    [SerializeField]
    private UnityEngine.UI.Button btnSoundeff;

    [SerializeField]
    private Button btnQuit;

    [SerializeField]
    private Sprite bgmOn, bgmOff, soundOn, soundOff;

    /// <summary>
    /// These can be set from outside but read only here; setting one before Start replaces the
    /// default SoundManager toggle.
    /// </summary>
    public System.Func<VELVEREN.Sound.MuteType> SwitchBGM { private get; set; }
    public System.Func<VELVEREN.Sound.MuteType> SwitchSound { private get; set; }

    private Animator animator;
    private bool showOrHide;

    public enum SettingAnimStatus
    {
        None,
        Show,
        Showing,
        Hide,
        Hiding
    }


    private SettingAnimStatus status = SettingAnimStatus.None;

    // Start is called before the first frame update
    void Start()
    {
        // The same wiring as SettingView's.
        btnBgm.onClick.AddListener(BgmSwitch);
        btnSoundeff.onClick.AddListener(SoundSwitch);
        btnQuit.onClick.AddListener(QuitGame);
        // Only delegates left null are filled in, so a caller's assignment made before Start wins.
        if (SwitchBGM == null)
            SwitchBGM = () => VELVEREN.Sound.SoundManager.GetInstance().SwitchMute(VELVEREN.Sound.MuteType.MUSIC);
        if (SwitchSound == null)
            SwitchSound = () => VELVEREN.Sound.SoundManager.GetInstance().SwitchMute(VELVEREN.Sound.MuteType.SOUND);
        Init(VELVEREN.Data.PlayerProxy.Instance.MuteType);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void switchFullSetting()
    {
        // Showing and Hiding fall through both branches, so clicks during an animation are
        // ignored. status starts at None, which likewise does nothing until a finish method sets
        // Hide or Show.
        if (status == SettingAnimStatus.Hide)
        {
            if (gameObject.activeInHierarchy == false) gameObject.SetActive(true);
            status = SettingAnimStatus.Showing;
            // Layer 0 and normalized time 0 restart the clip from its beginning.
            animator.Play("showPanelAnim", 0, 0);
        }
        else if (status == SettingAnimStatus.Show)
        {
            status = SettingAnimStatus.Hiding;
            animator.Play("hidePanelAnim", 0, 0);
        }
    }

    public void hideFullSettingFinished()
    {
        status = SettingAnimStatus.Hide;
        // Because the object is deactivated here, the show branch reactivates it first.
        gameObject.SetActive(false);
    }

    public void showFullSettingFinished()
    {
        status = SettingAnimStatus.Show;
    }


    public void Init(short mute)
    {
        // mute is a bit set, and a set MUSIC bit shows the off icon. The two bits are read
        // independently, so either setting can be muted alone.
        bool isMuteMusic = (mute & (short)VELVEREN.Sound.MuteType.MUSIC) != 0;
        if (isMuteMusic)
        {
            bgm.sprite = bgmOff;
        }
        else
        {
            bgm.sprite = bgmOn;
        }
        bool isMuteSound = (mute & (short)VELVEREN.Sound.MuteType.SOUND) != 0;
        if (isMuteSound)
        {
            soundeff.sprite = soundOff;
        }
        else
        {
            soundeff.sprite = soundOn;
        }
    }


    private void BgmSwitch()
    {
        if (SwitchBGM != null)
        {
            // The delegate returns the whole flag set after the toggle, and only the MUSIC bit is
            // read here.
            var mute = SwitchBGM.Invoke();
            bool isMute = (mute & VELVEREN.Sound.MuteType.MUSIC) != 0;

            if (isMute)
            {
                bgm.sprite = bgmOff;
            }
            else
            {
                bgm.sprite = bgmOn;
            }

            LocalDB.Instance.PlayerData.SetMuteMusic(isMute);

        }
    }

    private void SoundSwitch()
    {
        if (SwitchSound != null)
        {
            var mute = SwitchSound.Invoke();
            // Follows the same pattern as the music toggle but reads the SOUND bit and saves the
            // sound setting.
            bool isMute = (mute & VELVEREN.Sound.MuteType.SOUND) != 0;

            if (isMute)
            {
                soundeff.sprite = soundOff;
            }
            else
            {
                soundeff.sprite = soundOn;
            }

            LocalDB.Instance.PlayerData.SetMuteSound(isMute);
        }
    }

    private void QuitGame()
    {
        AW.AwAgent.QuitGame();
    }
}
