using System.IO;

namespace VELVEREN.Util
{
    public static class URLHelper
    {
        // Joins path parts with '/', as resource URLs use on every platform.
        public static string PathCombine(params string[] parts)
        {
            return Path.Combine(parts).Replace('\\', '/');
        }
    }
}
