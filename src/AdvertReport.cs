using quarolio;

// Asks the ad network for a rewarded ad ahead of a panel that offers one, so it is ready when asked.
public class AdvertReport : Singleton<AdvertReport>
{
	public void TryEnquireCache()
	{
		if (!AdManager.instance.HasLoadedRewardedAd)
		{
			AdManager.instance.LoadRewardedAd();
		}
	}
}
