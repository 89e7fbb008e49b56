// Whether a rewarded ad can be shown now.
public static class RewardAdsManager
{
    public static bool AdReady()
    {
        return Advertisements.Instance.HasRewardedVideo();
    }
}
