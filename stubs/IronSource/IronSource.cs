// Stand-in for the IronSource ad SDK: no ad network here; a rewarded video (unless a test takes it away) or interstitial is ready, shows at once and raises its events through to completion and reward.
using System;

// No ad fails here, so no error is ever raised.
public class IronSourceError
{
}

public class IronSourcePlacement
{
    private readonly string placementName;
    private readonly string rewardName;
    private readonly int rewardAmount;

    public IronSourcePlacement(string placementName, string rewardName, int rewardAmount)
    {
        this.placementName = placementName;
        this.rewardName = rewardName;
        this.rewardAmount = rewardAmount;
    }

    public string getPlacementName()
    {
        return placementName;
    }

    public string getRewardName()
    {
        return rewardName;
    }

    public int getRewardAmount()
    {
        return rewardAmount;
    }
}

public class IronSource
{
    public static IronSource Agent { get; } = new IronSource();

    // Whether the network has a rewarded video to give (true unless a test's own call takes it away).
    public bool hasRewardedVideo = true;

    public void init(string appKey)
    {
        IronSourceEvents.RaiseRewardedVideoAvailability(hasRewardedVideo);
    }

    public bool isRewardedVideoAvailable()
    {
        return hasRewardedVideo;
    }

    public void showRewardedVideo(string placementName = "DefaultRewardedVideo")
    {
        IronSourceEvents.RaiseRewardedVideo(new IronSourcePlacement(placementName, "Reward", 1));
    }

    public void loadInterstitial()
    {
        IronSourceEvents.RaiseInterstitialReady();
    }

    public bool isInterstitialReady()
    {
        return true;
    }

    // No banner is shown here, so there is none to hide.
    public void hideBanner()
    {
    }

    public void showInterstitial(string placementName = "DefaultInterstitial")
    {
        IronSourceEvents.RaiseInterstitial();
    }
}

public static class IronSourceEvents
{
    public static event Action<bool> onRewardedVideoAvailabilityChangedEvent;
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;
    public static event Action onRewardedVideoAdClosedEvent;
    public static event Action onInterstitialAdReadyEvent;
    public static event Action onInterstitialAdClosedEvent;

    internal static void RaiseRewardedVideoAvailability(bool available)
    {
        onRewardedVideoAvailabilityChangedEvent?.Invoke(available);
    }

    internal static void RaiseRewardedVideo(IronSourcePlacement placement)
    {
        onRewardedVideoAdRewardedEvent?.Invoke(placement);
        onRewardedVideoAdClosedEvent?.Invoke();
    }

    internal static void RaiseInterstitialReady()
    {
        onInterstitialAdReadyEvent?.Invoke();
    }

    internal static void RaiseInterstitial()
    {
        onInterstitialAdClosedEvent?.Invoke();
    }
}
