/*
 * Hashes a string's UTF-8 bytes with MD5 and returns the 16-byte digest as a 32-character
 * lowercase hex string.
 */
using System.Security.Cryptography;

namespace DrateTo.TeacherStudio.Licensing;

public static class HashHelper
{
    public static string GetMD5Hash(string input)
    {
        var md5Provider = new MD5CryptoServiceProvider();
        var bytes = System.Text.Encoding.UTF8.GetBytes(input);
        
        bytes = md5Provider.ComputeHash(bytes);
        var builder = new System.Text.StringBuilder();
        
        // Each byte becomes two hex digits, e.g. 0x0A gives "0a".
        foreach (var t in bytes)
        {
            builder.Append(t.ToString("x2").ToLower());
        }

        return builder.ToString();
    }
}
