using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Config;
using GameServer;
using quarolio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsAndAnalyticsTests : EngineTest
{
    public AdsAndAnalyticsTests()
    {
        Directory.CreateDirectory(dataDir);
    }

    public override void Dispose()
    {
        base.Dispose();
        IronSource.Agent.hasRewardedVideo = true;
    }

    // The slot machine's rewarded ad says it was watched (its spin starts on that) and the
    // watch goes to the analytics with its place; with none ready it says no.
    [Fact]
    public void RewardAdSaysWhetherItWasWatched()
    {
        AdManager ads = new GameObject("Ads").AddComponent<AdManager>();
        ads.LoadRewardAd(AdConfig.POS_KEY);
        bool watched = false;
        Assert.Contains("Adjust.trackEvent  {placement=" + AdConfig.POS_KEY + ", type=1}", Logged(() => watched = ads.ShowRewardAd(AdConfig.POS_KEY)));
        Assert.True(watched);
        IronSource.Agent.hasRewardedVideo = false;
        Assert.False(ads.ShowRewardAd(AdConfig.POS_KEY));
    }

    // The app's start creates the banner on the game's network: it loads and shows.
    [Fact]
    public void TheAppsStartLoadsAndShowsTheBanner()
    {
        IronSource.Agent.destroyBanner();
        AdManager ads = new GameObject("Ads").AddComponent<AdManager>();
        Assert.Equal(AdState.Nil, ads.bannerState);
        EngineLoop.RunFrame();
        Assert.Equal(AdState.Shown, ads.bannerState);
        Assert.True(IronSource.Agent.bannerShown);
    }

    // Error path: the relive ad with none ready pays nothing and offers the retry.
    [Fact]
    public void ReliveAdWithNoneReadyOffersTheRetry()
    {
        GameObject go = new GameObject("ReliveAd");
        go.SetActive(false);
        ReliveAdController relive = go.AddComponent<ReliveAdController>();
        relive.mBtnRelive = Child(go, "relive").AddComponent<Button>();
        relive.goLoading = Child(go, "loading");
        relive.goPlay = Child(go, "play");
        Set(relive, "btnClose", Child(go, "close").AddComponent<Button>());
        Set(relive, "countDown", Child(go, "countDown").AddComponent<Text>());
        go.SetActive(true);
        IronSource.Agent.hasRewardedVideo = false;

        relive.mBtnRelive.onClick.Invoke();
        Assert.False(relive.goLoading.activeSelf);
        Assert.True(relive.goPlay.activeSelf);
        Assert.True(relive != null);
    }

    // Error path: with no ad ready, a panel's ad reports failure and the no-ad tip shows.
    [Fact]
    public void NoAdReadyReportsFailureAndShowsTheNoAdTip()
    {
        new GameObject("Ads").AddComponent<AdManager>();
        GameObject label = new GameObject("label");
        label.AddComponent<Text>();
        label.transform.SetParent(Resources.Load<GameObject>("prefabs/ui/panels/Tips").transform);
        IronSource.Agent.hasRewardedVideo = false;
        bool? watched = null;
        AdvertSystem.Instance.GetAdvertSystem().PlayAd(Global.NodeFilter.LuckyDraw, ok => watched = ok);
        Assert.False(watched);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<Text>(), t => t.text == "No ad is ready, try again later");
    }

    // Through the battle: its start and its end go to Adjust under one id, the lost
    // battle's end as a failure, and the ads' battle-end timing loads the interstitial.
    [Fact]
    public void BattleStartAndEndAreLoggedAndTheEndLoadsTheInterstitial()
    {
        AdManager ads = new GameObject("Ads").AddComponent<AdManager>();
        PracticeShootView view = null;
        string id = Regex.Match(Logged(() => view = PracticeBattleTests.MakeBattle()), "LEVEL_START_TOKEN {level_id=1, level_guid=([0-9]+)}").Groups[1].Value;
        Assert.NotEmpty(id);
        for (int i = 0; i < 3; i++)
            view.OnPlayerBeAttack(34, false);
        Assert.NotEqual(AdState.Loaded, ads.interstitialAdState);
        Assert.Contains("LEVEL_END_TOKEN {level_id=1, level_guid=" + id + ", result=2,", Logged(() => EngineLoop.Run(161)));
        Assert.Equal(AdState.Loaded, ads.interstitialAdState);
    }

    // Error path: the geo services cannot be reached, so the stored country stays; the
    // sign-up event waits in the resend queue, and the timed resend that fails again keeps it there.
    [Fact]
    public void GmsStartWithUnreachableGeoKeepsCountryAndQueuesSignup()
    {
        PlayerPrefs.SetString("GMS_GEO", "FR");
        GMS gms = GMS.Instance;
        gms.Init();
        EngineLoop.Run(3);
        Assert.False(gms.GeoUpdated);
        Assert.Equal("FR", gms.Geo);
        Assert.Contains("\"evt_code\":" + GMS.EVT_SIGNUP, PlayerPrefs.GetString(GMS.RESEND_EVTS_KEY));
        EngineLoop.Run((int)(GMS.RESEND_INTERVAL * 30) + 3);
        Assert.Single(PlayerPrefs.GetString(GMS.RESEND_EVTS_KEY).Split('\n'));
    }

    // An unknown A/B group falls back to the control group, which lacks only flag 1.
    [Fact]
    public void UnknownAbGroupFallsBackToTheControlGroup()
    {
        Assert.False(ContrastTest.ValidateGroupId(99));
        GMS.Instance.StartCoroutine(ContrastTest.Init(99));
        Assert.Equal(1, ContrastTest.testGroupId);
        Assert.False(ContrastTest.Has(ContrastTest.AD));
        Assert.True(ContrastTest.OpenWind);
    }

    // Through the program's start: the boot takes the server's A/B group (4: every flag but
    // the 10-90 weapon draw), the sign-up event carries it to the backend stand-in, the login
    // reaches it too, and an event queued while the backend was down is sent again once it is up.
    [Fact]
    public void BootTakesTheServersGroupAndDeliversTheEvents()
    {
        string baseUrl = UrlManager.BaseUrl;
        List<string> names = EngineLoop.SceneNames;
        BackendServer server = new BackendServer();
        try
        {
            EngineLoop.SceneNames = new List<string> { Scenes.BOOT, "GameLoading", "Test" };
            EngineLoop.Reset();
            DataManager.instance.InitFinish = false;
            UrlManager.BaseUrl = "http://127.0.0.1:1/";
            GMS.Instance.LogEvent(GMS.EVT_TICK, "offline", null);
            EngineLoop.Run(3);
            Assert.Contains("offline", PlayerPrefs.GetString(GMS.RESEND_EVTS_KEY));

            UrlManager.BaseUrl = server.BaseUrl;
            Program.BootScene();
            EngineLoop.Run(30);
            Assert.Equal(4, ContrastTest.testGroupId);
            Assert.False(ContrastTest.weaponAwardIn10_90);
            Assert.True(ContrastTest.IsLimitBullet);
            Assert.Contains(server.Posts, p => p.path == "gms2" && p.body.Contains("\"abtest_id\":4,") && p.body.Contains("\"evt_code\":" + GMS.EVT_SIGNUP));
            Assert.Contains(server.Posts, p => p.path == "event" && p.body.Contains("\"name\":\"login\"") && p.body.Contains(GMS.Instance.UID));

            EngineLoop.Run((int)(GMS.RESEND_INTERVAL * 30));
            Assert.Contains(server.Posts, p => p.path == "gms2" && p.body.Contains("\"evt_data\":\"offline\""));
            Assert.Equal("", PlayerPrefs.GetString(GMS.RESEND_EVTS_KEY));
        }
        finally
        {
            server.Dispose();
            UrlManager.BaseUrl = baseUrl;
            EngineLoop.SceneNames = names;
        }
    }

    // The ad-reward panel: opening it draws a weapon type and centres that weapon (the
    // seed draws the rifle, weapon 0) with the banner shown; watching the ad grants and saves the
    // drawn weapon's fragments; back hides the banner and loads an interstitial.
    [Fact]
    public void AdRewardPanelDrawsAWeaponAndTheAdGrantsItsFragments()
    {
        AdManager ads = new GameObject("Ads").AddComponent<AdManager>();
        MainView main = new GameObject("Main").AddComponent<MainView>();
        main.BottomMenu = new BottomMenuView { HomeBtn = Child(main.gameObject, "Home").AddComponent<Button>(), ShopBtn = Child(main.gameObject, "Shop").AddComponent<Button>() };
        ScrollView3DUtil scroll = new GameObject("Scroll").AddComponent<ScrollView3DUtil>();
        scroll.modelRoot = Child(scroll.gameObject, "Models").transform;
        GameObject go = new GameObject("AdRewardPanel");
        go.AddComponent<Canvas>();
        AdRewardPanel panel = go.AddComponent<AdRewardPanel>();
        foreach (string name in new[] { "btnAd", "btnAdLoad", "btnBack", "btnTip", "btnCountDown", "btnLeft", "btnRight", "btn_close" })
            Set(panel, name, Child(go, name).AddComponent<Button>());
        foreach (string name in new[] { "dollarTxt", "txtTip1", "txtTip2", "prgsText" })
            Set(panel, name, Child(go, name).AddComponent<Text>());
        foreach (string name in new[] { "AnimRoot", "AnimStartPos", "AnimEndPos" })
            Set(panel, name, Child(go, name).transform);
        Child(go.transform.Find("btnAd").gameObject, "NoEnoughCoin");
        Set(panel, "prgsImg", Child(go, "prgsImg").AddComponent<Image>());
        Set(panel, "AnimItems", new[] { Child(go, "icon").AddComponent<image_dispear>().gameObject }.ToList());
        Set(panel, "weaponUI", Child(go, "weaponUI").AddComponent<ShopWeaponUI>());
        panel.languageInfo = new LanguageInfoNewVersion();
        DataManager.Manager<PlayerManager>().GetCurPlayer().WeaponFragments.TryGetValue(0, out int before);
        UnityEngine.Random.InitState(3);
        EngineLoop.RunFrame();
        Assert.Equal(0, scroll.GetCurrCenterItemWeaponID());
        Assert.Equal(AdState.Shown, ads.bannerState);
        Assert.NotNull(scroll.modelRoot.Find("0"));
        go.transform.Find("btnAd").GetComponent<TriggerListener>().OnPointerDown(null);
        EngineLoop.Run(2);
        Assert.Equal("Rifle fragments", go.transform.Find("txtTip1").GetComponent<Text>().text);
        int count = int.Parse(go.transform.Find("txtTip2").GetComponent<Text>().text.TrimStart('x'));
        Assert.InRange(count, 5, 9);
        Assert.Equal(before + count, new PlayerManager().GetCurPlayer().WeaponFragments[0]);

        go.transform.Find("btnBack").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(AdState.Hide, ads.bannerState);
        Assert.Equal(AdState.Loaded, ads.interstitialAdState);
    }
}
