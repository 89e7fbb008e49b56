/*
 * Lists the interstitial and rewarded ad placements, each with an explicit integer value for
 * conversion to and from int.
 */
namespace quarolio
{
	public enum InterstitialAdType {
		ROLLER = 0,
		IN_BATTLE = 1,
		LEVEL_END = 2
	}

	public enum RewardedAdType {
		REWARD_BOX = 0,
		SLOT_MACHINE = 1,
		AD_2_WEAPON = 2,
		BAG = 3,
		STORE = 4,
		CHAPTER_CD_PARACHUTE = 5,
		REVIVE = 6,
		HP = 7,
		UnlimitFirePower = 8
	}
}
