/// <summary>
/// 风力强弱
/// </summary>
public enum WindPower
{
	/*风力强弱枚举，分别设置为无，弱，强*/
	None,
	/// <summary>
	/// None is 0, so an unset WindPower field reads as no wind.
	/// </summary>
	Weak,
	Strong
}
