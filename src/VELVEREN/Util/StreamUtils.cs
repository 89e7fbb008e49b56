using System.IO;

namespace VELVEREN.Util
{
	public sealed class StreamUtils
	{
		public static void ReadFully(Stream stream, byte[] buffer)
		{
		}

		public static void ReadFully(Stream stream, byte[] buffer, int offset, int count)
		{
		}

		/// <summary>
		/// The caller supplies the buffer, so one array can be reused across many copies.
		/// </summary>
		public static void Copy(Stream source, Stream destination, byte[] buffer)
		{
		}

		public static void Copy(Stream source, Stream destination, byte[] buffer, ProgressHandler progressHandler, System.TimeSpan updateInterval, object sender, string name)
		{
		}

		public static void Copy(Stream source, Stream destination, byte[] buffer, ProgressHandler progressHandler, System.TimeSpan updateInterval, object sender, string name, long fixedTarget)
		{
		}
	}
}
