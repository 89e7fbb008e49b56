using System;
using System.IO;
using Config;
using quarolio;
using UnityEngine;
using Xunit;

public class AreaOTests : IDisposable
{
    private readonly string dataDir = Path.Combine(Path.GetTempPath(), "areaO-" + Guid.NewGuid().ToString("N"));

    public AreaOTests()
    {
        Directory.CreateDirectory(dataDir);
        EngineLoop.Reset();
        EngineLoop.DataPath = dataDir;
    }

    public void Dispose()
    {
        EngineLoop.Reset();
        AdHelper.AdPdrs[EPutType.REWARDVIDEO] = AdHelper.PdrIndex.IronSource;
        Directory.Delete(dataDir, true);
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

    // Job 33 error path: a network with no provider ready reports failure, never a reward.
    [Fact]
    public void RewardedAdWithNoProviderReadyFails()
    {
        AdHelper.AdPdrs[EPutType.REWARDVIDEO] = AdHelper.PdrIndex.ByteDance;
        AdManager ads = new GameObject("Ads").AddComponent<AdManager>();
        Assert.False(ads.HasLoadedRewardedAd);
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
}
