/*
 * Static helpers that take data bytes or a file path, plus a password. Both ProcessDecryption
 * overloads return null, DecryptData returns false and UnzipData returns null, so callers must
 * handle null.
 */
using System.Collections.Generic;
using System.IO;

namespace VELVEREN.Test
{
	public class Encryption
	{
		public static string FILE_EXTENTION;
		
		private const int IV_SIZE = 16;
		
		private const int ENC_BLOCK_SIZE = 128;
		
		private const int ENC_KEY_SIZE = 128;

		public static Dictionary<string, MemoryStream> ProcessDecryption(byte[] data, string password)
		{
			return null;
		}

		public static Dictionary<string, MemoryStream> ProcessDecryption(string file_path, string password)
		{
			return null;
		}
		
		private static bool DecryptData(MemoryStream result, Stream source_stream, string password) => default;
		
		private static Dictionary<string, MemoryStream> UnzipData(MemoryStream stream)
		{
			return null;
		}
	}
}
