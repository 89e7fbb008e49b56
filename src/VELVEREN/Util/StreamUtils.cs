using System.IO;

namespace VELVEREN.Util
{
	public sealed class StreamUtils
	{
		public static void ReadFully(Stream stream, byte[] buffer)
		{
			ReadFully(stream, buffer, 0, buffer.Length);
		}

		public static void ReadFully(Stream stream, byte[] buffer, int offset, int count)
		{
			while (count > 0)
			{
				int read = stream.Read(buffer, offset, count);
				if (read <= 0)
				{
					throw new EndOfStreamException();
				}
				offset += read;
				count -= read;
			}
		}

		/// <summary>
		/// The caller supplies the buffer, so one array can be reused across many copies.
		/// </summary>
		public static void Copy(Stream source, Stream destination, byte[] buffer)
		{
			int read;
			while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
			{
				destination.Write(buffer, 0, read);
			}
		}

		public static void Copy(Stream source, Stream destination, byte[] buffer, ProgressHandler progressHandler, System.TimeSpan updateInterval, object sender, string name)
		{
		}

		public static void Copy(Stream source, Stream destination, byte[] buffer, ProgressHandler progressHandler, System.TimeSpan updateInterval, object sender, string name, long fixedTarget)
		{
		}
	}
}
