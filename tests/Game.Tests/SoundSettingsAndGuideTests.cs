using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VELVEREN.Sound;
using Xunit;

// Sound and music, settings, pause and the rate prompt, the guide and touch tips.
public class SoundSettingsAndGuideTests : EngineTest
{
    public SoundSettingsAndGuideTests()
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

    // The source that took the clip last (a short effect may have ended).
    private static AudioSource Played(string clip)
    {
        return SoundEngine.Instance.gameObject.GetComponents<AudioSource>().First(s => s.clip != null && s.clip.name == clip);
    }

    private const string StoreLink = "OpenURL: market://details?id=com.example.game";

    private class Settings
    {
        public SettingView view;
        public Image bgm;
        public Button btnBgm, btnRate;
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
        s.btnRate = Make<Button>("btn_evaluate", root);
        Set(s.view, "btn_evaluate", s.btnRate);
        Set(s.view, "bgmOn", s.bgmOn);
        Set(s.view, "bgmOff", s.bgmOff);
        Set(s.view, "soundOn", new Sprite());
        Set(s.view, "soundOff", new Sprite());
        s.view.gameObject.SetActive(true);
        EngineLoop.RunFrame();
        return s;
    }

    // Muted music plays silent while the effects stay heard, and the reverse.
    [Fact]
    public void MutingMusicLeavesEffectsAndTheReverse()
    {
        SoundManager sound = SoundManager.GetInstance();
        LocalDB.Instance.PlayerData.SetMuteMusic(true);
        sound.PlayBGM((int)SoundEnum.BGM_LOBBY);
        sound.PlaySoundfx(SoundEnum.SE_SHOOT1);
        EngineLoop.Run(3);
        Assert.True(Playing("bgm_lobby").mute);
        Assert.False(Played("se_shoot1").mute);

        sound.StopAll();
        LocalDB.Instance.PlayerData.SetMuteMusic(false);
        LocalDB.Instance.PlayerData.SetMuteSound(true);
        sound.PlayBGM((int)SoundEnum.BGM_LOBBY);
        sound.PlaySoundfx(SoundEnum.SE_SHOOT1);
        EngineLoop.Run(3);
        AudioSource music = Playing("bgm_lobby");
        Assert.False(music.mute);
        Assert.True(music.loop);
        Assert.Equal(0.8f, music.volume, 3);
        Assert.True(Played("se_shoot1").mute);
    }

    // The settings' music switch mutes the music (the music listener restarts it silent),
    // the choice stays after a reload, switching back makes it heard, and rate opens the store page.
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
        Assert.True(Playing("bgm_lobby").mute);

        EngineLoop.Reset();
        StartData();
        new GameObject("BGMusic").AddComponent<BGMusic>();
        s = MakeSettings();
        Assert.Same(s.bgmOff, s.bgm.sprite);

        s.btnBgm.onClick.Invoke();
        EngineLoop.Run(3);
        Assert.Same(s.bgmOn, s.bgm.sprite);
        Assert.False(Playing("bgm_lobby").mute);
        Assert.Contains(StoreLink, Logged(() => s.btnRate.onClick.Invoke()));
    }

    // The battle screen as its scene holds it, with the guide panel on it.
    private static UIGuidePanel MakeGuide(out GameObject finger)
    {
        ShootView view = Make<ShootView>("ShootView");
        view.MCanvas = Make<Canvas>("Canvas");
        GameObject go = new GameObject("UIGuidePanel");
        go.SetActive(false);
        go.transform.SetParent(view.transform, false);
        UIGuidePanel panel = go.AddComponent<UIGuidePanel>();
        panel.words = Make<Text>("words", go.transform);
        panel.words.text = "Hello";
        panel.heart = new GameObject("heart").transform;
        panel.heart.SetParent(go.transform, false);
        Make<Image>("heart0", panel.heart);
        Make<Image>("heart1", panel.heart);
        finger = new GameObject("finger");
        finger.transform.SetParent(go.transform, false);
        finger.SetActive(false);
        Set(panel, "goFingerGuide", finger);
        Set(panel, "btnClose", Make<Button>("btnClose", go.transform));
        go.SetActive(true);
        return panel;
    }

    // A new player's battle screen types the guide's first step, shows the finger and closes
    // once, a second after the voice line, with the step saved; the next start shows the second
    // step, after which the practice menu's finger is due and the guide shows no more.
    [Fact]
    public void GuideShowsEachStepOnceAndSavesIt()
    {
        quarolio.data.PlayerInfo player = DataManager.Manager<PlayerManager>().GetCurPlayer();
        player.GuideLVs.Clear();
        player.Guide = quarolio.data.Guide.None;
        UIGuidePanel panel = MakeGuide(out GameObject finger);
        EngineLoop.Run(7);
        Assert.InRange(panel.words.text.Length, 1, 4);
        Assert.StartsWith(panel.words.text, "Hello");
        Assert.False(finger.activeSelf);

        EngineLoop.Run(15);
        Assert.Equal("Hello", panel.words.text);
        Assert.True(finger.activeSelf);
        Assert.Equal(new[] { 0 }, new PlayerManager().GetCurPlayer().GuideLVs);
        Assert.Null(PlayerData.mGuideData.GetCurStep());

        EngineLoop.Run(60);
        Assert.False(panel.gameObject.activeSelf);

        MakeGuide(out finger);
        EngineLoop.Run(22);
        Assert.True(finger.activeSelf);
        quarolio.data.PlayerInfo saved = new PlayerManager().GetCurPlayer();
        Assert.Equal(new[] { 0, 1 }, saved.GuideLVs);
        Assert.Equal(quarolio.data.Guide.FingerEnter, saved.Guide);
        Assert.Equal(Const.KEnterMains, PlayerData.mGuideData.GetCurStep().Type);

        panel = MakeGuide(out finger);
        EngineLoop.Run(2);
        Assert.False(panel.gameObject.activeSelf);
        player.Guide = quarolio.data.Guide.None;
    }

    // The mute flags: check needs every bit, all muted plays nothing, and a sound the table lacks
    // plays nothing, as music or as an effect.
    [Fact]
    public void MuteFlagsAndEffects()
    {
        Assert.True(((MuteType)0).set(MuteType.Sound_Music).check(MuteType.Sound_Music));
        Assert.False(MuteType.Sound_Music.check(MuteType.All));
        Assert.Equal(MuteType.All, MuteType.MUSIC | MuteType.SOUND);

        LocalDB.Instance.PlayerData.SetMuteMusic(true);
        LocalDB.Instance.PlayerData.SetMuteSound(true);
        Assert.Equal((int)SoundEnum.SE_SHOOT1, SoundManager.GetInstance().PlaySoundfx(SoundEnum.SE_SHOOT1));
        LocalDB.Instance.PlayerData.SetMuteMusic(false);
        LocalDB.Instance.PlayerData.SetMuteSound(false);
        Assert.Equal(-1, SoundManager.GetInstance().PlaySoundfx(SoundEnum.SE_FINALWIN));
        SoundManager.GetInstance().PlayBGM((int)SoundEnum.SE_FINALWIN);
        EngineLoop.Run(3);
        Assert.DoesNotContain(SoundEngine.Instance.gameObject.GetComponents<AudioSource>(), s => s.clip != null);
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

    // The pause panel as its prefab holds it, opened over the practice battle; home loads the
    // lobby and replay the battle's scene afresh, with time running.
    [Theory]
    [InlineData("btnMain", "main")]
    [InlineData("btnReplay", "Battle")]
    public void PauseHomeAndReplayLoadTheirScene(string button, string scene)
    {
        SceneManager.LoadScene("Battle");
        PausePanelManager pause = MakeAsleep<PausePanelManager>("PlayerPausePanel");
        pause.btnMain = Make<Button>("btnMain", pause.transform);
        pause.btnReplay = Make<Button>("btnReplay", pause.transform);
        pause.btnClose = Make<Button>("btnClose", pause.transform);
        pause.mAnimation = Make<Animation>("anim", pause.transform);
        pause.mAnimation.clip = new AnimationClip { name = MyConfig.HOMEPANEL, length = 1f };
        Make<Button>("BackHome", pause.mAnimation.transform);
        Make<Button>("Replay", pause.mAnimation.transform);
        pause.gameObject.SetActive(true);
        EngineLoop.RunFrame();
        pause.praShootView = MakeAsleep<PracticeShootView>("PracticeShootView");
        pause.OpenPanel(true);
        Assert.Equal(0f, Time.timeScale);

        (button == "btnMain" ? pause.btnMain : pause.btnReplay).onClick.Invoke();
        EngineLoop.RunFrame();
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        Assert.True(pause == null);
        Assert.Equal(1f, Time.timeScale);
    }

    // The rating panel as its prefab holds it: two stars light two and thank for the
    // feedback; five turn it to the store step, whose button opens the app's store page and closes it.
    [Fact]
    public void RatingPanelThanksLowStarsAndSendsHighOnesToTheStore()
    {
        EvaluationPanel panel = MakeAsleep<EvaluationPanel>("EvaluationPanel");
        Transform root = panel.transform;
        Transform stars = Make<RectTransform>("stars", root), lit = Make<RectTransform>("lit", root);
        for (int i = 0; i < 5; i++)
        {
            Make<Button>("star" + i, stars);
            Make<Image>("lit" + i, lit);
        }
        Button rate = Make<Button>("rate", root), store = Make<Button>("store", root);
        Image rateImage = rate.gameObject.AddComponent<Image>();
        store.gameObject.SetActive(false);
        Sprite red = new Sprite();
        panel.feedBack = new GameObject("feedBack");
        panel.feedBack.SetActive(false);
        Set(panel, "node_star_btn", stars);
        Set(panel, "node_star_img", lit);
        Set(panel, "btn_rate", rate);
        Set(panel, "btn_bg", Make<Button>("bg", root));
        Set(panel, "btn_RateOnStore", store);
        Set(panel, "btn_red", red);
        Set(panel, "btn_gray", new Sprite());
        panel.gameObject.SetActive(true);

        stars.GetChild(1).GetComponent<Button>().onClick.Invoke();
        Assert.Equal(2, Enumerable.Range(0, 5).Count(i => lit.GetChild(i).gameObject.activeSelf));
        Assert.Same(red, rateImage.sprite);
        rate.onClick.Invoke();
        Assert.True(panel.feedBack.activeSelf);
        Assert.False(store.gameObject.activeSelf);

        stars.GetChild(4).GetComponent<Button>().onClick.Invoke();
        rate.onClick.Invoke();
        Assert.True(store.gameObject.activeSelf);
        Assert.False(stars.gameObject.activeSelf);
        Assert.Contains(StoreLink, Logged(() => store.onClick.Invoke()));
        EngineLoop.RunFrame();
        Assert.True(panel == null);
    }

    // A touch shows the tip there, which hides itself after its time; a touch while it shows
    // cuts it short (its quit work runs once) and shows it at the new touch.
    [Fact]
    public void TouchTipShowsAtTheTouchAndANewTouchCutsIt()
    {
        TouchTipsManager tips = MakeAsleep<TouchTipsManager>("TouchTips");
        RectTransform parent = Make<RectTransform>("screen");
        RectTransform rect = Make<RectTransform>("tip", parent);
        Image spark = Make<Image>("spark", rect);
        spark.material = new Material();
        spark.material.SetFloat("_TOffsetX", 0f);
        Set(tips, "touchTipsRect", rect);
        Set(tips, "txtTips", Make<Text>("txt", rect));
        tips.gameObject.SetActive(true);
        int quits = 0;
        tips.doQuitWork = () => quits++;

        tips.OnPointerDown(new PointerEventData(null) { position = new Vector2(400f, 300f) });
        Assert.True(rect.gameObject.activeSelf);
        Assert.True(State.isBuilded);
        EngineLoop.Run(50);
        Assert.False(rect.gameObject.activeSelf);
        Assert.False(State.isBuilded);
        Assert.Equal(1, quits);

        tips.OnPointerDown(new PointerEventData(null) { position = new Vector2(400f, 300f) });
        EngineLoop.Run(10);
        tips.OnPointerDown(new PointerEventData(null) { position = new Vector2(200f, 100f) });
        Assert.Equal(2, quits);
        Assert.True(rect.gameObject.activeSelf);
        EngineLoop.Run(60);
        Assert.Equal(3, quits);
        Assert.False(tips.isAnimated);
    }
}
