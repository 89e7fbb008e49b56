using System;
using quarolio;
using UnityEngine;

// Rewarded ads by the place they are asked from: the AdManager shows one and the caller hears
// whether it was watched; when none comes, the no-ad tip shows.
public class AdvertSystem : Singleton<AdvertSystem>
{
	public AdvertSystem GetAdvertSystem()
	{
		return this;
	}

	public void PlayAd(Global.NodeFilter place, Action<bool> callback)
	{
		Tracking.Track("ad_" + place);
		AdManager.instance.LoadAndShowRewardedAd((success, rewardId, amount) =>
		{
			if (!success)
			{
				Canvas canvas = UnityEngine.Object.FindObjectOfType<Canvas>();
				Common.ShowTips(AW.Module.Language.Get("noAd"), canvas != null ? canvas.transform : null);
			}
			callback(success);
		});
	}
}
