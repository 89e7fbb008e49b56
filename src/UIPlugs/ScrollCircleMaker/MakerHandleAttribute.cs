using System;

namespace UIPlugs.ScrollCircleMaker
{
	/// <summary>
	/// Marks the maker classes ScrollCircle may make (and constructors and properties); makerHandle defaults to CustomRectCircleHelper.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Property)]
	public class MakerHandleAttribute : Attribute
	{
		public MakerHandle makerHandle;
	}
}
