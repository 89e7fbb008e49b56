using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VELVEREN.Sound;
using Xunit;

// Area N: sound and music (job 30), settings, pause and the rate prompt (31), the guide and touch tips (32).
public class AreaNTests : EngineTest
{
    public AreaNTests()
    {
        StartData();
    }

    private static T Make<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent, false);
        return go.AddComponent<T>();
    }

    // An object made inactive, so that its fields are set before it wakes, as a scene's are.
    private static T MakeAsleep<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        return go.AddComponent<T>();
    }

    private static AudioSource Playing(string clip)
    {
        return SoundEngine.Instance.gameObject.GetComponents<AudioSource>().FirstOrDefault(s => s.isPlaying && s.clip != null && s.clip.name == clip);
    }

    private class Settings
    {
        public SettingView view;
        public Image bgm;
        public Button btnBgm;
        public Sprite bgmOn = new Sprite(), bgmOff = new Sprite();
    }

    private static Settings MakeSettings()
    {
        Settings s = new Settings();
        s.view = MakeAsleep<SettingView>("SettingView");
        Transform root = s.view.transform;
        s.bgm = Make<Image>("bgm", root);
        s.btnBgm = Make<Button>("btnBgm", root);
        Set(s.view, "settingPanel", Make<RectTransform>("panel", root));
        Set(s.view, "btn", Make<Button>("btn", root));
        Set(s.view, "bgm", s.bgm);
        Set(s.view, "soundeff", Make<Image>("soundeff", root));
        Set(s.view, "btnBgm", s.btnBgm);
        Set(s.view, "btnSoundeff", Make<Button>("btnSoundeff", root));
        Set(s.view, "btnQuit", Make<Button>("btnQuit", root));
        Set(s.view, "btn_evaluate", Make<Button>("btn_evaluate", root));
        Set(s.view, "bgmOn", s.bgmOn);
        Set(s.view, "bgmOff", s.bgmOff);
        Set(s.view, "soundOn", new Sprite());
        Set(s.view, "soundOff", new Sprite());
        s.view.gameObject.SetActive(true);
        EngineLoop.RunFrame();
        return s;
    }

    // Job 30: the background music by id follows the saved music mute.
    [Fact]
    public void MusicMutedPlaysNothingAndUnmutedPlaysTheBackgroundMusic()
    {
        LocalDB.Instance.PlayerData.SetMuteMusic(true);
        SoundManager.GetInstance().PlayBGM((int)SoundEnum.BGM_LOBBY);
        EngineLoop.Run(3);
        Assert.Null(Playing("bgm_lobby"));

        LocalDB.Instance.PlayerData.SetMuteMusic(false);
        SoundManager.GetInstance().PlayBGM((int)SoundEnum.BGM_LOBBY);
        EngineLoop.Run(3);
        AudioSource music = Playing("bgm_lobby");
        Assert.NotNull(music);
        Assert.True(music.loop);
        Assert.False(music.mute);
        Assert.Equal(0.8f, music.volume, 3);
    }

    // Job 31: the settings' music switch mutes the music (the music listener stops it), the choice
    // stays after a reload, and switching back plays the music again.
    [Fact]
    public void SettingsMusicSwitchMutesSavesAndUnmutes()
    {
        new GameObject("BGMusic").AddComponent<BGMusic>();
        SoundManager.GetInstance().PlayBGM((int)SoundEnum.BGM_LOBBY);
        Settings s = MakeSettings();
        EngineLoop.Run(3);
        Assert.Same(s.bgmOn, s.bgm.sprite);
        Assert.NotNull(Playing("bgm_lobby"));

        s.btnBgm.onClick.Invoke();
        EngineLoop.Run(3);
        Assert.Same(s.bgmOff, s.bgm.sprite);
        Assert.Null(Playing("bgm_lobby"));

        EngineLoop.Reset();
        StartData();
        new GameObject("BGMusic").AddComponent<BGMusic>();
        s = MakeSettings();
        Assert.Same(s.bgmOff, s.bgm.sprite);
        Assert.False(SoundManager.GetInstance().IsSoundOn());

        s.btnBgm.onClick.Invoke();
        EngineLoop.Run(3);
        Assert.Same(s.bgmOn, s.bgm.sprite);
        Assert.NotNull(Playing("bgm_lobby"));
    }

    // Job 32: the guide types the scene's text, shows the finger, calls back once its voice line
    // has played, and closes itself a second later.
    [Fact]
    public void GuideTypesItsTextCallsBackAndCloses()
    {
        UIGuidePanel panel = MakeAsleep<UIGuidePanel>("UIGuidePanel");
        Transform root = panel.transform;
        panel.words = Make<RectTransform>("words", root).gameObject.AddComponent<Text>();
        panel.words.text = "Hello";
        panel.heart = new GameObject("heart").transform;
        panel.heart.SetParent(root, false);
        Make<Image>("heart0", panel.heart);
        Make<Image>("heart1", panel.heart);
        GameObject finger = new GameObject("finger");
        finger.transform.SetParent(root, false);
        finger.SetActive(false);
        Set(panel, "goFingerGuide", finger);
        Set(panel, "btnClose", Make<Button>("btnClose", root));
        ShootView view = Make<ShootView>("ShootView");
        view.MCanvas = Make<Canvas>("Canvas");
        int closed = 0;
        panel.OnCloseGuidePanel = () => closed++;
        panel.gameObject.SetActive(true);
        EngineLoop.RunFrame();

        bool done = false;
        panel.OnInit(1, view, () => done = true);
        EngineLoop.Run(7);
        Assert.InRange(panel.words.text.Length, 1, 4);
        Assert.StartsWith(panel.words.text, "Hello");
        Assert.False(finger.activeSelf);

        EngineLoop.Run(15);
        Assert.Equal("Hello", panel.words.text);
        Assert.True(finger.activeSelf);
        Assert.True(done);
        Assert.True(panel.gameObject.activeSelf);

        EngineLoop.Run(40);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal("", panel.words.text);
        Assert.True(closed > 0);
    }

    // The new player's guide shows playing its animation, and its close button hides it.
    [Fact]
    public void NewGuidanceShowsPlayingAndClosesOnItsButton()
    {
        NewGuidance guide = MakeAsleep<NewGuidance>("NewGuidance");
        Animation anim = guide.gameObject.AddComponent<Animation>();
        anim.clip = new AnimationClip { name = "show", length = 1f };
        Button close = Make<Button>("close", guide.transform);
        Set(guide, "btnClose", close);

        guide.PlayAni();
        EngineLoop.RunFrame();
        Assert.True(guide.gameObject.activeSelf);
        Assert.True(anim.isPlaying);
        close.onClick.Invoke();
        Assert.False(guide.gameObject.activeSelf);
    }

    // The mute flags: check needs every bit, a muted effect plays silent and is not restarted, and a
    // sound the table lacks plays nothing.
    [Fact]
    public void MuteFlagsAndEffects()
    {
        Assert.True(((MuteType)0).set(MuteType.Sound_Music).check(MuteType.Sound_Music));
        Assert.False(MuteType.Sound_Music.check(MuteType.All));
        Assert.Equal(MuteType.All, MuteType.MUSIC | MuteType.SOUND);

        LocalDB.Instance.PlayerData.SetMuteSound(true);
        Assert.Equal((int)SoundEnum.SE_SHOOT1, SoundManager.GetInstance().PlaySoundfx(SoundEnum.SE_SHOOT1));
        EngineLoop.RunFrame();
        EngineLoop.RunFrame();
        AudioSource shot = SoundEngine.Instance.gameObject.GetComponents<AudioSource>().First(s => s.clip != null && s.clip.name == "se_shoot1");
        Assert.True(shot.mute);

        Assert.Equal(-1, SoundManager.GetInstance().PlaySoundfx(SoundEnum.SE_FINALWIN));
        EngineLoop.Run(3);
        Assert.DoesNotContain(SoundEngine.Instance.gameObject.GetComponents<AudioSource>(), s => s.clip != null && s.clip.name != "se_shoot1");
    }

    // The settings slide: in on the first switch, and a second switch while it slides starts no
    // other slide; once shown, the next switch slides it out.
    [Fact]
    public void SettingsSlideIgnoresASwitchWhileMoving()
    {
        Settings s = MakeSettings();
        RectTransform panel = s.view.transform.Find("panel") as RectTransform;
        s.view.switchFullSetting();
        EngineLoop.RunFrame();
        s.view.switchFullSetting();
        EngineLoop.Run(10);
        Assert.Equal(-32f, panel.localPosition.x, 3);

        s.view.switchFullSetting();
        EngineLoop.Run(10);
        Assert.Equal(-150f, panel.localPosition.x, 3);
    }

    // Pause stops the game's time and shows the pause panel; start brings both back.
    [Fact]
    public void PauseStopsTimeAndStartResumesIt()
    {
        PauseCtrl pause = Make<PauseCtrl>("PauseCtrl");
        pause.pauseObj = new GameObject("pause");
        pause.pauseObj.SetActive(false);
        pause.PauseOrStart(true);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(pause.pauseObj.activeSelf);
        pause.PauseOrStart(false);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(pause.pauseObj.activeSelf);
    }

    // The rate prompt: only its levels ask, nothing is shown without a prompt in the scene, and
    // "later" closes it and tells the caller.
    [Fact]
    public void RatePromptAtItsLevelsClosesOnLater()
    {
        Assert.True(EvaluateController.IsEvaluateLv(6));
        Assert.False(EvaluateController.IsEvaluateLv(7));
        Assert.False(EvaluateController.DoEvaluate(null, null));

        Make<RectTransform>("Canvas");
        EvaluateController prompt = MakeAsleep<EvaluateController>("EvaluateController");
        Button later = Make<Button>("later", prompt.transform);
        Set(prompt, "btn_go", Make<Button>("go", prompt.transform));
        Set(prompt, "btn_later", later);
        prompt.mAni = prompt.gameObject.AddComponent<Animation>();
        prompt.gameObject.SetActive(true);
        bool yes = false, no = false;
        Assert.True(EvaluateController.DoEvaluate(() => yes = true, () => no = true));

        later.onClick.Invoke();
        EngineLoop.Run(25);
        Assert.True(no);
        Assert.False(yes);
        Assert.True(prompt == null);
    }

    // The touch tip shows at the touch and hides itself after its time; interrupt hides it at once.
    [Fact]
    public void TouchTipShowsAndInterruptHidesIt()
    {
        TouchTipsManager tips = Make<TouchTipsManager>("TouchTips");
        RectTransform parent = Make<RectTransform>("screen");
        RectTransform rect = Make<RectTransform>("tip", parent);
        Image spark = Make<Image>("spark", rect);
        spark.material = new Material();
        spark.material.SetFloat("_TOffsetX", 0f);
        Set(tips, "touchTipsRect", rect);
        Set(tips, "txtTips", Make<Text>("txt", rect));
        int quits = 0;
        tips.doQuitWork = () => quits++;

        tips.tryShowTips(new Vector3(400f, 300f, 0f));
        Assert.True(rect.gameObject.activeSelf);
        Assert.True(tips.isAnimated);
        Assert.True(State.isBuilded);
        EngineLoop.Run(50);
        Assert.False(rect.gameObject.activeSelf);
        Assert.False(tips.isAnimated);
        Assert.False(State.isBuilded);
        Assert.Equal(1, quits);

        tips.tryShowTips(new Vector3(400f, 300f, 0f));
        tips.interrupt();
        Assert.False(rect.gameObject.activeSelf);
        Assert.False(tips.isAnimated);
        Assert.Equal(2, quits);
    }
}
