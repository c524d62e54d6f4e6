using System;
using System.Text;

namespace BceLib
{
    public class Base64Text
    {
        static  string s;
        static byte[] _decryted;
        static byte[] _encryted;

       
        public static string DecryptedString(string str)
        {
            _decryted = Convert.FromBase64String(str);
            s = Encoding.UTF8.GetString(_decryted, 0, _decryted.Length);
            return s;
        }

        public static string EncryptedString(string str)
        {
            _encryted = Encoding.UTF8.GetBytes(str);
            s = Convert.ToBase64String(_encryted);
            return s;
        }
    }
}
