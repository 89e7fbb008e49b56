namespace quarolio
{
// A weapon row as the ad-reward panel reads it: its table values under the panel's names, and the
// lucky-draw values that Configs reads from Config/AdRewardWeapons.
public partial class WeaponDefine
{
	// Fragments one lucky draw gives: from AdRewardLow up to (not including) AdRewardHi.
	public int AdRewardLow;

	public int AdRewardHi;

	// The reward text shown with the draw's animation; null plays the plain animation.
	public string WeaponText;

	public int WeaponId
	{
		get { return id; }
	}

	public int Price
	{
		get { return price; }
	}

	public string Name
	{
		get { return name; }
	}

	// Grades C to SSS as levels 1 to 6 (6 shows as SR).
	public int Level
	{
		get { return grade + 1; }
	}

	public int Type
	{
		get { return weaponType; }
	}
}
}
