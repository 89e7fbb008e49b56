/*
 * Shot result, where Lose is 0 and so the default value.
 */
namespace VELVEREN.Data
{
	public enum WinOrLose
	{
		Lose,
		Win
	}
}
