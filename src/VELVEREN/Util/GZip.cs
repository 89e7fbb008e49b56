/*
 * Gives the same round trip as DeflateEx but in gzip format. Its Base64 strings therefore carry a
 * gzip header and cannot be read by the deflate or BZip2 helpers.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace VELVEREN.Util
{
	public class GZip
	{
		public static string Compress(string sBuffer)
		{
			MemoryStream output = new MemoryStream();
			// Disposing the gzip stream first writes the gzip trailer into output.
			using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
			{
				byte[] bytes = Encoding.UTF8.GetBytes(sBuffer);
				gzip.Write(bytes, 0, bytes.Length);
			}
			return Convert.ToBase64String(output.ToArray());
		}

		public static string Decompress(string compbytes)
		{
			using (GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(compbytes)), CompressionMode.Decompress))
			using (StreamReader reader = new StreamReader(gzip, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
