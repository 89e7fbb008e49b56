using System;
using System.Collections.Generic;
using System.IO;
using GameServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The boot against the backend stand-in, scene switching, the loading scene and the main-menu tabs.
public class BootTests : EngineTest
{
    private readonly List<string> sceneNames = EngineLoop.SceneNames;
    private readonly string baseUrl = UrlManager.BaseUrl;
    private readonly TextWriter console = Console.Out;
    private readonly StringWriter log = new StringWriter();

    public BootTests()
    {
        EngineLoop.SceneNames = new List<string> { Scenes.BOOT, "GameLoading", "Test", "Level3" };
        EngineLoop.Reset(); // again, so that the open scene is the boot scene of these names
        DataManager.instance.InitFinish = false;
        DataManager.instance.LoginPlayFabId = null;
        Console.SetOut(log);
    }

    public override void Dispose()
    {
        Console.SetOut(console);
        base.Dispose();
        EngineLoop.SceneNames = sceneNames;
        UrlManager.BaseUrl = baseUrl;
    }

    // Through the program's start (host/): the boot asks the backend for the addresses of its channel, picks the environment, fetches the
    // saved login's init data, starts the player's data, waits for Facebook, and the login goes on through the loading scene toward the main menu.
    [Fact]
    public void BootReachesTheLoginAndGoesOnToTheMainMenu()
    {
        Directory.CreateDirectory(dataDir);
        File.WriteAllText(Path.Combine(dataDir, "appdata.json"), "{\"PlayFabId\":\"5F2A9C1E7B3D4A60\"}");
        File.WriteAllText(Path.Combine(dataDir, "localuser.json"), "{\"maxLevel\":7}");
        Program.Main(new[] { "30" });

        Assert.Equal(DataManager.ENVIRONMENT.PRODUCT_TEST, DataManager.instance.environment);
        Assert.False(UrlManager.isUse);
        Assert.Equal(UrlManager.BaseUrl + "res/official/android/", CacheData.instance.ResourceUrl);
        Assert.True(DataManager.instance.InitFinish);
        Assert.Equal("5F2A9C1E7B3D4A60", DataManager.instance.LoginPlayFabId);
        Assert.True(AWCore.Core.DCore.DataReady);
        Assert.Equal(7, VELVEREN.Data.PlayerProxy.Instance.maxlevel);
        Assert.Equal(7, PlayerPrefs.GetInt("FunctionOpenRecord"));
        Assert.Equal(1, DataManager.instance.playerSaveData.playerContrastTest["newGuide"]);
        Assert.Equal(Global.SCENE_TEST, PlayerPrefs.GetFloat("LoadingLevel"));
        Assert.Equal("GameLoading", SceneManager.GetActiveScene().name);
        Assert.Contains("environment: PRODUCT_TEST", log.ToString());
    }

    // The boot's error paths: the backend is down, or the saved login is broken. The boot stops there, and the
    // splash waits on; its login hand-off does nothing while no login callback is set.
    [Fact]
    public void BackendDownLogsTheErrorAndTheBootStops()
    {
        BackendServer server = new BackendServer();
        UrlManager.BaseUrl = server.BaseUrl;
        server.Dispose();
        Program.BootScene();
        EngineLoop.Run(30);

        Assert.Contains("Error: GetResourceAddressRequest errorCode == 0", log.ToString());
        Assert.False(DataManager.instance.InitFinish);
        Assert.Equal(Scenes.BOOT, SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void BrokenSavedLoginStopsTheBootAndMakesANewLogin()
    {
        Directory.CreateDirectory(dataDir);
        File.WriteAllText(Path.Combine(dataDir, "appdata.json"), "{\"PlayFabId\":\"\"}");
        using (BackendServer server = new BackendServer())
        {
            UrlManager.BaseUrl = server.BaseUrl;
            Program.BootScene();
            EngineLoop.Run(30);
        }

        Assert.Contains("The saved login is not valid", log.ToString());
        Assert.False(DataManager.instance.InitFinish);
        Assert.Equal(Scenes.BOOT, SceneManager.GetActiveScene().name);
        Assert.False(string.IsNullOrEmpty(MySaveData.AppData.current.PlayFabId));
    }

    [Fact]
    public void LoginBeforeTheCallbackIsHandedOnDoesNothing()
    {
        SplashView splash = Program.BootScene();
        splash.showLogin();

        Assert.Null(splash.login);
        Assert.Equal(Scenes.BOOT, SceneManager.GetActiveScene().name);
        Assert.False(PlayerPrefs.HasKey("LoadingLevel"));
    }

    // The scene manager stores the level and opens the loading scene, whose view shows itself (silent, as the
    // music is off) with its slide moving, loads that level and shows the progress through its mediator.
    [Fact]
    public void LoadSceneGoesThroughTheLoadingSceneToTheLevel()
    {
        PlayerPrefs.SetInt("setting.Music", 0);
        new GameObject("SceneMgr").AddComponent<SceneMgr>().LoadScene(3);
        Assert.Equal(3f, PlayerPrefs.GetFloat("LoadingLevel"));
        Assert.Equal("GameLoading", SceneManager.GetActiveScene().name);

        GameObject go = new GameObject("LoadingView");
        Animation anim = go.AddComponent<Animation>();
        anim.clip = new AnimationClip { name = "loading", wrapMode = WrapMode.Loop };
        AudioListener audio = go.AddComponent<AudioListener>();
        LoadingView view = go.AddComponent<LoadingView>();
        Image bar = Child(go, "progress").AddComponent<Image>();
        bar.fillAmount = 0.5f;
        GameObject canvas = Child(go, "canvas");
        canvas.SetActive(false);
        LoadingSlide slide = go.AddComponent<LoadingSlide>();
        RectTransform rt = Child(go, "slide").AddComponent<RectTransform>();
        Set(slide, "rt_slide", rt);
        Set(slide, "STEP", 0.25f);
        Set(view, "slide", slide);
        Set(view, "goCanvas", canvas);
        Set(view, "progress", bar);
        Set(view, "progress_highlight", Child(go, "highlight").AddComponent<Image>());
        EngineLoop.Run(1);
        Assert.Equal(0f, bar.fillAmount);
        Assert.True(canvas.activeSelf && anim.IsPlaying("loading"));
        Assert.False(audio.enabled);
        Assert.Equal(rt.rect.width * 0.25f, rt.localPosition.x, 3);
        EngineLoop.Run(2);

        Assert.Equal("Level3", SceneManager.GetActiveScene().name);
    }

    // The main-menu tabs open on combat; an open tab shows its panel, a locked one changes nothing. The
    // leaderboard opens by the saved level, the weapon tab once a weapon besides the starting one is owned.
    [Fact]
    public void MenuTabsSwitchPanelsAndLockedTabsStayShut()
    {
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(dataDir).FullName, "localuser.json"), "{\"maxLevel\":4}");
        StartData();
        var weapons = DataManager.Manager<PlayerManager>().GetCurPlayer().Weapons;
        weapons.Clear();
        weapons[Global.DefaultArmID] = quarolio.data.WeaponState.Own;

        (UIBookMarkPanel panel, GameObject menu) = Menu();
        Sprite selected = panel.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnTargetPractice].GetComponent<Image>().sprite;
        GameObject combat = menu.transform.Find("BtnTargetPractice").gameObject, board = menu.transform.Find("BtnLeaderboard").gameObject;
        Assert.True(combat.activeSelf);
        Assert.Equal("LEADERBOARD", panel.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnLeaderboard].GetComponentInChildren<Text>().text);
        Assert.Equal(4, Global.currLevel);

        panel.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnLeaderboard].GetComponent<Button>().onClick.Invoke();
        Assert.True(board.activeSelf);
        Assert.False(combat.activeSelf);

        panel.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnMate].GetComponent<Button>().onClick.Invoke();
        panel.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnWeapon].GetComponent<Button>().onClick.Invoke();
        Assert.True(board.activeSelf);
        Assert.NotSame(selected, panel.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnMate].GetComponent<Image>().sprite);

        weapons[2] = quarolio.data.WeaponState.Own;
        (panel, menu) = Menu();
        panel.UIBtnDic[UIBookMarkPanel.UIBtnType.BtnWeapon].GetComponent<Button>().onClick.Invoke();
        Assert.True(menu.transform.Find("BtnWeapon").gameObject.activeSelf);
        Assert.False(menu.transform.Find("BtnTargetPractice").gameObject.activeSelf);
    }

    // The main menu as its scene holds it: the tabs' panels beside the bookmark bar, which makes a tab from its item.
    private static (UIBookMarkPanel, GameObject) Menu()
    {
        GameObject menu = new GameObject("Menu");
        foreach (string tab in new[] { "BtnTargetPractice", "BtnLeaderboard", "BtnMate", "BtnWeapon" })
            Child(menu, tab).SetActive(false);
        GameObject panelObject = Child(menu, "BookMark");
        GameObject item = Child(panelObject, "item");
        item.AddComponent<Image>();
        item.AddComponent<Button>();
        Child(item, "label").AddComponent<Text>();
        UIBookMarkPanel panel = panelObject.AddComponent<UIBookMarkPanel>();
        Set(panel, "goItem", item);
        Set(panel, "btnBg", new Sprite());
        Set(panel, "btnBgSelect", new Sprite());
        EngineLoop.Run(1);
        return (panel, menu);
    }
}
