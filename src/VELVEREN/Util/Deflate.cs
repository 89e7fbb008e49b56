/*
 * Forwards Base64 deflate decompression to DeflateEx.Decompress unchanged.
 */
namespace VELVEREN.Util
{
	public sealed class Deflate
    {
		public static string Decompress(string b64pressed )
		{
			return DeflateEx.Decompress(b64pressed);
		}
	}
}
