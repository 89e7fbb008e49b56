/*
 * Extracts every file entry of a zip archive under a target directory, keeping each entry's
 * relative path. Returns false only when the archive file does not exist.
 */
using System.IO;
using System.Runtime.InteropServices;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;

namespace VELVEREN.Util
{
	public class UnZipClass
	{
		public bool UnZip(string ZippedFile, string TargetFile, [Optional] string exclude)
		{
			if (!File.Exists(ZippedFile))
			{
				return false;
			}
			using (ZipInputStream zip = new ZipInputStream(File.OpenRead(ZippedFile)))
			{
				byte[] buffer = new byte[4096];
				ZipEntry entry;
				while ((entry = zip.GetNextEntry()) != null)
				{
					// Directory entries are skipped because parent folders are created for each
					// file. The exclude test is a substring match on the entry name.
					if (!entry.IsFile || (exclude != null && entry.Name.Contains(exclude)))
					{
						continue;
					}
					string path = Path.Combine(TargetFile, entry.Name);
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					using (FileStream output = File.Create(path))
					{
						StreamUtils.Copy(zip, output, buffer);
					}
				}
			}
			return true;
		}		
	}
}
