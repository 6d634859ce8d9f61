/*
 * Computes an MD5 digest of a string's UTF-16 bytes, optionally of a leading slice only, as text.
 */
using System.Security.Cryptography;
using System.Text;

namespace Obnotec.TISIS.Common.Utils
{
    public static class CryptoUtils
    {
        public static string GetMD5Sum(string _TextToHash, int _Limit = 0)
        {
            StringBuilder sb = new StringBuilder();

            string _Text = null;

            // Limit 0, or one not below the length, hashes all; limit 3 on "abcdef" hashes "abc".
            if (_Limit != 0 && _Limit < _TextToHash.Length)
            {
                _Text = _TextToHash.Substring(0, _Limit);
            }
            else
            {
                _Text = _TextToHash;
            }

            using (MD5 md5 = MD5.Create())
            {
                byte[] hashValue = md5.ComputeHash(Encoding.Unicode.GetBytes(_Text));

                for (int i = 0; i < hashValue.Length; i++)
                {
                    // Bytes are written in decimal with no padding or separator, so bytes 7 and
                    // 200 become "7200".
                    sb.AppendFormat("{0}", hashValue[i]);
                }
            }

            return sb.ToString();
        }
    }
}
