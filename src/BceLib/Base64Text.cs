/*
 * Converts text to and from Base64 of its UTF-8 bytes; decoding throws FormatException on input
 * that is not valid Base64.
 */
using System;
using System.Text;

namespace BceLib
{
    public class Base64Text
    {
        public static string DecryptedString(string str)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(str));
        }

        public static string EncryptedString(string str)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(str));
        }
    }
}
