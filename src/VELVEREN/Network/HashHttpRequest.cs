/*
 * GetHash joins the five strings in order, with no separator, and hashes the result with
 * GameUtils.MD5.
 */
namespace VELVEREN.Network
{
    public class HashHttpRequest
    {
        public static string DefaultValue;

        public static string GetHash(string a , string b , string c , string d , string e ){
            return GameUtils.MD5(a + b + c + d + e);
        }
    } 
}
