using System;

namespace VELVEREN.Data
{
	// Token: 0x020004C8 RID: 1224
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class ModleAttribute : Attribute
	{
		// Token: 0x170003CA RID: 970
		public DataSource type { get; set; }
	}
}
