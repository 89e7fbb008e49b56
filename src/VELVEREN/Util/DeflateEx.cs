namespace VELVEREN.Util
{
    public sealed class DeflateEx
    {
        /// <summary>
        /// MakeUpMesh passes a file name here and parses the returned text as JSON.
        /// </summary>
        public static string Decompress(string b64pressed)
        {
            return null;
        }
        public static string Compress(string sBuffer)
        {
            return null;
        }
    }
}
