namespace VELVEREN.Util
{
	// Token: 0x0200048E RID: 1166
	public interface IReusedObj
	{
		// Token: 0x06002808 RID: 10248
		void Reset();
	}
}
