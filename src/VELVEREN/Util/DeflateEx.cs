/*
 * Converts strings to and from Base64 text of raw deflate-compressed UTF-8 bytes, with no zlib or
 * gzip header.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace VELVEREN.Util
{
    public sealed class DeflateEx
    {
        public static string Decompress(string b64pressed)
        {
            // Input that is not valid Base64 throws FormatException before any inflating starts.
            using (DeflateStream deflate = new DeflateStream(new MemoryStream(Convert.FromBase64String(b64pressed)), CompressionMode.Decompress))
            using (StreamReader reader = new StreamReader(deflate, Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
        public static string Compress(string sBuffer)
        {
            MemoryStream output = new MemoryStream();
            // The deflate stream must be disposed before ToArray so that its last block gets
            // written.
            using (DeflateStream deflate = new DeflateStream(output, CompressionMode.Compress))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(sBuffer);
                deflate.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(output.ToArray());
        }
    }
}
