/*
 * Four scroll directions; TopToBottom, with value zero, is the default.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public enum ScrollDir
	{
		TopToBottom,
		BottomToTop,
		LeftToRight,
		RightToLeft
	}
}
