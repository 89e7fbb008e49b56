/// <summary>
/// Extension methods on a Shoot_Res_Status value that take a second status: check returns a bool,
/// and set and clear return a status.
/// </summary>
public static class Shoot_ResCls
{
	public static bool check(this Shoot_Res_Status flags, Shoot_Res_Status totest)
	{
		return default;
	}

	public static Shoot_Res_Status set(this Shoot_Res_Status flags, Shoot_Res_Status totest)
	{
		return default;
	}

	public static Shoot_Res_Status clear(this Shoot_Res_Status flags, Shoot_Res_Status clear)
	{
		return default;
	}
}
