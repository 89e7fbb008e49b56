using System;

// The game's ads on the IronSource SDK: whether a rewarded video is ready, showing one with a
// callback told whether it rewarded (and its reward), and closing the banner.
public class Advertisements : Singleton<Advertisements>
{
    public bool HasRewardedVideo()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }

    public void ShowRewardedVideo(AdParam param, Action<bool, string, int> callback)
    {
        bool rewarded = false;
        string rewardName = null;
        int amount = 0;
        Action<IronSourcePlacement> onRewarded = placement =>
        {
            rewarded = true;
            rewardName = placement.getRewardName();
            amount = placement.getRewardAmount();
        };
        Action onClosed = null;
        Action<IronSourceError> onFailed = null;
        onClosed = () =>
        {
            IronSourceEvents.onRewardedVideoAdRewardedEvent -= onRewarded;
            IronSourceEvents.onRewardedVideoAdClosedEvent -= onClosed;
            IronSourceEvents.onRewardedVideoAdShowFailedEvent -= onFailed;
            callback(rewarded, rewardName, amount);
        };
        // A video that fails to show (none ready) ends the same way, unrewarded.
        onFailed = error => onClosed();
        IronSourceEvents.onRewardedVideoAdRewardedEvent += onRewarded;
        IronSourceEvents.onRewardedVideoAdClosedEvent += onClosed;
        IronSourceEvents.onRewardedVideoAdShowFailedEvent += onFailed;
        IronSource.Agent.showRewardedVideo(param.Pos);
    }

    public void CloseBannerAdEx()
    {
        IronSource.Agent.hideBanner();
    }
}
