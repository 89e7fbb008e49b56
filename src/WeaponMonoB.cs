// The weapon the main view shows: the one in the player's hand.
public static class WeaponMonoB
{
	public static int Id
	{
		get { return DataManager.Manager<PlayerManager>().GetCurPlayer().WeaponInUseCS; }
	}
}
