/*
 * Three helper kinds; CustomRectCircleHelper is the zero default.
 */
namespace UIPlugs.ScrollCircleMaker
{
	public enum MakerHandle
	{
		CustomRectCircleHelper,
		MultipleRectCircleHelper,
		SingleRectCircleHelper
	}
}
