namespace VELVEREN.Missing
{
	/// <summary>
	/// 对象shader丢失重构
	/// </summary>
	public interface IField_Missing_Rebuild
	{
		/// <summary>
		/// Same return shape as the environment variant, but for individual objects.
		/// </summary>
		MissingFieldSuit[] getMissing();
	}
}
