using UnityEngine;
using ICSharpCode.SharpZipLib.Checksums;
using ICSharpCode.SharpZipLib.Zip;

namespace VELVEREN.Util
{
	public class ZipClass
	{
		public void ZipFile(string FileToZip, string ZipedFile, int CompressionLevel, int BlockSize)
		{
		}

		/// <summary>
		/// exclude carries [Optional], so callers may omit it, and it then arrives as null.
		/// </summary>
		public void ZipDirectory(string folderToZip, string zippedFolder, int CompressionLevel, [System.Runtime.InteropServices.Optional] string exclude)
		{
		}
	}
}
