/*
 * Converts text to and from Base64 through its UTF-8 bytes; Decode undoes Encode.
 */
using System;
using System.Text;
using System.Security.Policy;

public class Base64Util
{
    // 静态明文加密
    public static string Encode(string rawString)
    {
        byte[] b = Encoding.UTF8.GetBytes(rawString.ToString());
        return Convert.ToBase64String(b);
    }

    // 静态密文解密
    public static string Decode(string zippedString)
    {
        // Input that is not valid Base64 throws FormatException.
        byte[] b = Convert.FromBase64String(zippedString.ToString());
        return Encoding.UTF8.GetString(b);
    }
}
