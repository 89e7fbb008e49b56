// Stand-in for the IronSource ad SDK: no ad network here; a rewarded video (unless a test takes it away), interstitial or banner is ready, shows at once and raises its events through to completion and reward; a video asked for while none is ready fails to show.
using System;

// Raised when a rewarded video is asked for while none is ready.
public class IronSourceError
{
}

// The banner's size (its height in points); where it stands is the game's own IronSourceBannerPosition.
public class IronSourceBannerSize
{
    public static readonly IronSourceBannerSize BANNER = new IronSourceBannerSize { Height = 50 };

    public int Height { get; private set; }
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
        if (!hasRewardedVideo)
        {
            IronSourceEvents.RaiseRewardedVideoShowFailed(new IronSourceError());
            return;
        }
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

    // The banner loaded (at once) and whether it is on screen.
    public bool bannerLoaded { get; private set; }
    public bool bannerShown { get; private set; }

    public void loadBanner(IronSourceBannerSize size, Enum position)
    {
        bannerLoaded = bannerShown = true;
        IronSourceEvents.RaiseBannerLoaded();
    }

    public void displayBanner()
    {
        bannerShown = bannerLoaded;
    }

    public void hideBanner()
    {
        bannerShown = false;
    }

    public void destroyBanner()
    {
        bannerLoaded = bannerShown = false;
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
    public static event Action<IronSourceError> onRewardedVideoAdShowFailedEvent;
    public static event Action onBannerAdLoadedEvent;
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

    internal static void RaiseRewardedVideoShowFailed(IronSourceError error)
    {
        onRewardedVideoAdShowFailedEvent?.Invoke(error);
    }

    internal static void RaiseBannerLoaded()
    {
        onBannerAdLoadedEvent?.Invoke();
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
