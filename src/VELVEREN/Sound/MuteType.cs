using System;

namespace VELVEREN.Sound
{
	// Token: 0x02000497 RID: 1175
	[Flags]
	public enum MuteType
	{
		// Token: 0x040022B6 RID: 8886
		None = 0,
		// Token: 0x040022B7 RID: 8887
		BG = 1,
		// Token: 0x040022B8 RID: 8888
		SoundEff = 2,
		// Token: 0x040022B9 RID: 8889
		ALL = 3
	}
}
