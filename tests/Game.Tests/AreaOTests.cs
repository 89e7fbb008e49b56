using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Config;
using quarolio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AreaOTests : EngineTest
{
    public AreaOTests()
    {
        Directory.CreateDirectory(dataDir);
    }

    public override void Dispose()
    {
        base.Dispose();
        AdHelper.AdPdrs[EPutType.REWARDVIDEO] = AdHelper.PdrIndex.IronSource;
        IronSource.Agent.hasRewardedVideo = true;
    }

    // Job 33: a rewarded ad asked for with a callback calls it back done, with its placement and amount.
    [Fact]
    public void RewardedAdCallsBackDoneWithPlacementAndAmount()
    {
        AdManager ads = new GameObject("Ads").AddComponent<AdManager>();
        bool? done = null;
        string placement = null;
        int amount = 0;
        ads.LoadAndShowRewardedAd((ok, id, num) => { done = ok; placement = id; amount = num; });
        EngineLoop.RunFrame();
        Assert.True(done);
        Assert.Equal(AdHelper.rewardID, placement);
        Assert.Equal(1, amount);
    }

    // Job 33, the other network the game picks: ByteDance loads the ad on request, then shows it
    // and calls back done with the reward it verified.
    [Fact]
    public void ByteDanceRewardedAdLoadsThenCallsBackDone()
    {
        AdHelper.AdPdrs[EPutType.REWARDVIDEO] = AdHelper.PdrIndex.ByteDance;
        AdManager ads = new GameObject("Ads").AddComponent<AdManager>();
        Assert.False(ads.HasLoadedRewardedAd);
        (bool, string, int)? reward = null;
        ads.LoadAndShowRewardedAd((ok, id, num) => reward = (ok, id, num), 5f);
        EngineLoop.RunFrame();
        Assert.Equal((true, AdHelper.rewardID, AdHelper.rewardNum), reward);
        Assert.False(ads.HasLoadedRewardedAd);
    }

    // Job 33 error path: with no ad ready, a panel's ad reports failure and the no-ad tip shows.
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

    // Job 37: an event sent while the network fails waits in the resend queue.
    [Fact]
    public void EventSentOfflineWaitsInResendQueue()
    {
        GMS gms = GMS.Instance;
        bool? sent = null;
        gms.LogEvent(GMS.EVT_TICK, "tick", ok => sent = ok);
        EngineLoop.Run(3);
        Assert.False(sent);
        Assert.Contains("\"evt_data\":\"tick\"", PlayerPrefs.GetString(GMS.RESEND_EVTS_KEY));
    }

    // Job 37 error path: the geo services cannot be reached, so the stored country stays; the
    // sign-up event waits in the resend queue, and a resend that fails again keeps it there.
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
        gms.ResendEvent();
        EngineLoop.Run(3);
        Assert.Single(PlayerPrefs.GetString(GMS.RESEND_EVTS_KEY).Split('\n'));
    }

    // Job 37: a level's start and end events go to Adjust under one id, the end with its result.
    [Fact]
    public void LevelStartAndEndShareOneId()
    {
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        try
        {
            AdjuestHelper.Instance.LogLevelStart(3);
            EngineLoop.Run(2);
            AdjuestHelper.Instance.LogLevelEnd(3, AdjuestHelper.LevelResult.success);
        }
        finally
        {
            Console.SetOut(console);
        }
        string[] events = log.ToString().Split('\n').Where(l => l.StartsWith("Adjust.trackEvent")).ToArray();
        Assert.Equal(2, events.Length);
        string id = Regex.Match(events[0], "level_guid=([1-9][0-9]*)").Groups[1].Value;
        Assert.NotEmpty(id);
        Assert.Contains("level_guid=" + id + ", result=1", events[1]);
    }

    // Job 37: an unknown A/B group id is refused and a random one lies within the group count.
    [Fact]
    public void AbGroupIdsAreCheckedAndDrawnInRange()
    {
        Assert.False(ContrastTest.ValidateGroupId(99));
        for (int i = 0; i < 20; i++)
        {
            Assert.True(ContrastTest.ValidateGroupId(ContrastTest.RandomGroupId()));
        }
    }

    // Job 33, the ad-reward panel: opening it draws a weapon type and centres that weapon (the
    // seed draws the rifle, weapon 0); watching the ad grants and saves the drawn weapon's fragments.
    [Fact]
    public void AdRewardPanelDrawsAWeaponAndTheAdGrantsItsFragments()
    {
        new GameObject("Ads").AddComponent<AdManager>();
        MainView main = new GameObject("Main").AddComponent<MainView>();
        main.BottomMenu = new BottomMenuView { HomeBtn = Child(main.gameObject, "Home").AddComponent<Button>(), ShopBtn = Child(main.gameObject, "Shop").AddComponent<Button>() };
        ScrollView3DUtil scroll = new GameObject("Scroll").AddComponent<ScrollView3DUtil>();
        scroll.modelRoot = Child(scroll.gameObject, "Models").transform;
        GameObject go = new GameObject("AdRewardPanel");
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
        EngineLoop.RunFrame();
        DataManager.Manager<PlayerManager>().GetCurPlayer().WeaponFragments.TryGetValue(0, out int before);
        UnityEngine.Random.InitState(3);
        panel.OnShow();
        Assert.Equal(0, scroll.GetCurrCenterItemWeaponID());
        Assert.NotNull(scroll.modelRoot.Find("0"));
        go.transform.Find("btnAd").GetComponent<TriggerListener>().OnPointerDown(null);
        EngineLoop.Run(2);
        Assert.Equal("Rifle fragments", go.transform.Find("txtTip1").GetComponent<Text>().text);
        int count = int.Parse(go.transform.Find("txtTip2").GetComponent<Text>().text.TrimStart('x'));
        Assert.InRange(count, 5, 9);
        Assert.Equal(before + count, new PlayerManager().GetCurPlayer().WeaponFragments[0]);
    }
}
