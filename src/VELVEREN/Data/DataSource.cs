namespace VELVEREN.Data
{
	/// <summary>
	/// FromBoth is its own value, not a combination of the other two.
	/// </summary>
	public enum DataSource
	{
		FromNetwork,	// 从网上下载
		FromLocal,		// 从本地下载
		FromBoth		// 网上本地都有
	}
}
