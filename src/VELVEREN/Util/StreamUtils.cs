/*
 * Provides stream helpers. ReadFully fills a byte range or throws. The Copy overloads move
 * everything left in a source to a destination through the caller's buffer, and can report
 * progress.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Core;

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
			// Read may return fewer bytes than asked, so the loop advances offset and count until
			// the range is full. A stream that ends early throws EndOfStreamException, and a count
			// of 0 reads nothing.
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

		public static void Copy(Stream source, Stream destination, byte[] buffer)
		{
			int read;
			while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
			{
				destination.Write(buffer, 0, read);
			}
		}

		// The total is what the source has left (-1 when it cannot tell).
		public static void Copy(Stream source, Stream destination, byte[] buffer, ProgressHandler progressHandler, System.TimeSpan updateInterval, object sender, string name)
		{
			// For example, a seekable stream of length 100 at position 30 gives a target of 70.
			Copy(source, destination, buffer, progressHandler, updateInterval, sender, name, source.CanSeek ? source.Length - source.Position : -1);
		}

		// The handler hears the bytes copied of fixedTarget at most once per updateInterval, and once at the end.
		public static void Copy(Stream source, Stream destination, byte[] buffer, ProgressHandler progressHandler, System.TimeSpan updateInterval, object sender, string name, long fixedTarget)
		{
			long copied = 0;
			System.DateTime last = System.DateTime.Now;
			int read;
			while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
			{
				destination.Write(buffer, 0, read);
				copied += read;
				if (System.DateTime.Now - last >= updateInterval)
				{
					last = System.DateTime.Now;
					progressHandler(sender, new ProgressEventArgs(name, copied, fixedTarget));
				}
			}
			// This final report runs even when nothing was copied, so the handler always sees the
			// last count.
			progressHandler(sender, new ProgressEventArgs(name, copied, fixedTarget));
		}
	}
}
