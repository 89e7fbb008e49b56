/// <summary>
/// Ways a weapon unlocks; Normal is 0 and the default.
/// </summary>
public enum WeaponUnlockType
{
	Normal, RewardBox, Shop
}
