/*
 * Three scroll types: Default is zero, Limit is one and Drag is two.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public enum ScrollType
	{
		Default,
		Limit,
		Drag
	}
}
