using System.IO;

namespace VELVEREN.Util
{
    public static class DirectoryUtils
    {
        // The subfolders of a folder, or of a file's folder; none when it does not exist.
        public static string[] SafeGetDirectory(string path)
        {
            string dir = File.Exists(path) ? Path.GetDirectoryName(path) : path;
            return Directory.Exists(dir) ? Directory.GetDirectories(dir) : new string[0];
        }
    }
}
