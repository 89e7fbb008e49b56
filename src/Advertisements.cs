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
        onClosed = () =>
        {
            IronSourceEvents.onRewardedVideoAdRewardedEvent -= onRewarded;
            IronSourceEvents.onRewardedVideoAdClosedEvent -= onClosed;
            callback(rewarded, rewardName, amount);
        };
        IronSourceEvents.onRewardedVideoAdRewardedEvent += onRewarded;
        IronSourceEvents.onRewardedVideoAdClosedEvent += onClosed;
        IronSource.Agent.showRewardedVideo(param.Pos);
    }

    public void CloseBannerAdEx()
    {
        IronSource.Agent.hideBanner();
    }
}
