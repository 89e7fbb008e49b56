namespace VELVEREN.Util
{
	// Token: 0x0200048B RID: 1163
	public enum QueuePoolState
	{
		// Token: 0x040021C5 RID: 8645
		Working = 1,
		// Token: 0x040021C6 RID: 8646
		Eagering
	}
}
