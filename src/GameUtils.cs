using System.Security.Cryptography;
using System.Text;

// Small game-wide helpers.
public static class GameUtils
{
    // The lower-case hex MD5 of the UTF-8 text.
    public static string MD5(string text)
    {
        byte[] hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(text));
        StringBuilder sb = new StringBuilder();
        foreach (byte b in hash)
        {
            sb.Append(b.ToString("x2"));
        }
        return sb.ToString();
    }
}
