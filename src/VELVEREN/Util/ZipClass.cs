/*
 * Writes zip archives with SharpZipLib, either from one file or from every file under a folder.
 * Both paths go through AddFile.
 */
using UnityEngine;
using System.IO;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace VELVEREN.Util
{
	public class ZipClass
	{
		public void ZipFile(string FileToZip, string ZipedFile, int CompressionLevel, int BlockSize)
		{
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(ZipedFile)))
			{
				zip.SetLevel(CompressionLevel);
				AddFile(zip, FileToZip, Path.GetFileName(FileToZip), new byte[BlockSize]);
			}
		}

		private static void AddFile(ZipOutputStream zip, string file, string entryName, byte[] buffer)
		{
			// The whole file is read first so that its CRC32 and size are set on the entry before
			// its header is written.
			byte[] data = File.ReadAllBytes(file);
			Crc32 crc = new Crc32();
			crc.Update(data);
			ZipEntry entry = new ZipEntry(entryName);
			entry.Crc = crc.Value;
			entry.Size = data.Length;
			zip.PutNextEntry(entry);
			StreamUtils.Copy(new MemoryStream(data), zip, buffer);
			zip.CloseEntry();
		}

		public void ZipDirectory(string folderToZip, string zippedFolder, int CompressionLevel, [System.Runtime.InteropServices.Optional] string exclude)
		{
			using (ZipOutputStream zip = new ZipOutputStream(File.Create(zippedFolder)))
			{
				zip.SetLevel(CompressionLevel);
				byte[] buffer = new byte[4096];
				foreach (string file in Directory.GetFiles(folderToZip, "*", SearchOption.AllDirectories))
				{
					// Entry names are relative to the folder and use forward slashes, as zip paths
					// do. An exclude of "tmp" skips both "tmp/a.txt" and "b/tmp.log".
					string entryName = Path.GetRelativePath(folderToZip, file).Replace('\\', '/');
					if (exclude == null || !entryName.Contains(exclude))
					{
						AddFile(zip, file, entryName, buffer);
					}
				}
			}
		}
	}
}
