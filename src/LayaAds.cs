using Config;
using quarolio;

// The rewarded ads of the shop's unlock buttons, through the game's AdManager: whether one is
// ready, and showing one for a place (a watched one counts an unlock of the weapon in hand).
public class LayaAds
{
	public static readonly LayaAds Instance = new LayaAds();

	public static bool check_ReadyToPlay()
	{
		return AdManager.instance != null && AdManager.instance.HasLoadedRewardedAd;
	}

	public void ShowReward(Global.Video_ShowPos pos)
	{
		int weaponId = WeaponMonoB.Id;
		AdManager.instance.LoadAndShowRewardedAd((success, rewardId, amount) =>
		{
			if (success && pos == Global.Video_ShowPos.Shop_Unlock)
			{
				WeaponUnlockManager.add(weaponId, WeaponUnlockManager.get(weaponId) + 1);
			}
		});
	}
}
