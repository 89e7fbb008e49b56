namespace VELVEREN.Network
{
	// Token: 0x020004B4 RID: 1204
	public class BaseHttpRequest
	{
		// Token: 0x04002302 RID: 8962
		public HttpRequestNo _no;
	}
}
