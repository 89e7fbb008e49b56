/*
 * Turns a string into Base64 text of its BZip2-compressed UTF-8 bytes, and back again. Decompress
 * expects exactly what Compress produced.
 */
using System;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.BZip2;

namespace VELVEREN.Util
{
	public class BZip2
	{
		public static string Compress(string sBuffer)
		{
			MemoryStream output = new MemoryStream();
			// The BZip2 stream is disposed before ToArray so that its final compressed block is
			// written.
			using (BZip2OutputStream bzip = new BZip2OutputStream(output))
			{
				byte[] bytes = Encoding.UTF8.GetBytes(sBuffer);
				bzip.Write(bytes, 0, bytes.Length);
			}
			return Convert.ToBase64String(output.ToArray());
		}

		public static string Decompress(string compbytes)
		{
			using (BZip2InputStream bzip = new BZip2InputStream(new MemoryStream(Convert.FromBase64String(compbytes))))
			using (StreamReader reader = new StreamReader(bzip, Encoding.UTF8))
			{
				return reader.ReadToEnd();
			}
		}
	}
}
