/*
 * Two hide modes, Active or Scale; Active is the zero default.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public enum HideMode
	{
		Active,
		Scale
	}
}
