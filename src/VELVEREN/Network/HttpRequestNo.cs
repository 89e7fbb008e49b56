namespace VELVEREN.Network
{
	// Token: 0x020004B7 RID: 1207
	public enum HttpRequestNo
	{
		// Token: 0x04002314 RID: 8980
		Internal_Control = -1,
		// Token: 0x04002315 RID: 8981
		Common_Http_Request = 1
	}
}
