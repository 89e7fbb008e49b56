namespace VELVEREN.Util
{
	public class BZip2
	{
		/// <summary>
		/// Both directions take and return strings.
		/// </summary>
		public static string Compress(string sBuffer)
		{
			return null;
		}

		public static string Decompress(string compbytes)
		{
			return null;
		}
	}
}
