using System;

namespace UIPlugs.ScrollCircleMaker
{
	/// <summary>
	/// Allowed only on constructors and properties; makerHandle defaults to CustomRectCircleHelper.
	/// </summary>
	[AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Property)]
	public class MakerHandleAttribute : Attribute
	{
		public MakerHandle makerHandle;
	}
}
