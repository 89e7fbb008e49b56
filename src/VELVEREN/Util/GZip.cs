namespace VELVEREN.Util
{
	public class GZip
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
