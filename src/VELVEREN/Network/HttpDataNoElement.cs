namespace VELVEREN.Network
{
	// Token: 0x020004B0 RID: 1200
	public class HttpDataNoElement
	{
		// Token: 0x040022FC RID: 8956
		public int no;

		// Token: 0x040022FD RID: 8957
		public int act;
	}
}
