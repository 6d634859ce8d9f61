/*
 * Encrypts a string into a file and decrypts it back using Rijndael in CBC mode with zero padding,
 * taking the key and IV as the UTF-8 bytes of the given strings. Both methods validate lengths
 * first and then feed bytes one at a time into a write-mode CryptoStream. The writer sends
 * plaintext into a file stream; the reader sends file bytes into a memory-backed decryptor. Text
 * round-trips only when both calls get the same key and IV.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Obnotec.TISIS.Common.Utils
{
    public static class FileEncryptor
    {
        public static void WriteAllEncryptedText(string _Key, string _Iv, string _FilePath, string _Content)
        {
            // Lengths are counted in characters, but the Key setter sees UTF-8 bytes, so non-ASCII
            // characters can yield an invalid byte size.
            if (_Key.Length != 16 && _Key.Length != 24 && _Key.Length != 32)
            {
                throw new ArgumentException("_Key must be 16, 24 or 32 character");
            }
            if (_Iv.Length != 16)
            {
                throw new ArgumentException("_Iv must be 16 character");
            }

            var key = Encoding.UTF8.GetBytes(_Key);
            var iv = Encoding.UTF8.GetBytes(_Iv);

            // FileMode.Create replaces any existing file at this path.
            FileStream fOut = new FileStream(_FilePath, FileMode.Create);

            RijndaelManaged rijn = new RijndaelManaged()
            {
                Mode = CipherMode.CBC,
                Key = key,
                IV = iv,
                Padding = PaddingMode.Zeros
            };
            ICryptoTransform transform = rijn.CreateEncryptor();

            CryptoStream cryptoStream = new CryptoStream(fOut, transform, CryptoStreamMode.Write);

            MemoryStream msIn = new MemoryStream(Encoding.UTF8.GetBytes(_Content));

            int data;
            while ((data = msIn.ReadByte()) != -1)
            {
                cryptoStream.WriteByte((byte)data);
            };

            msIn.Close();
            // Closing the crypto stream writes the final padded block, so it must happen before
            // the file is closed.
            cryptoStream.Close();
            fOut.Close();
        }

        public static string ReadAllEncryptedText(string _Key, string _Iv, string _FilePath)
        {
            if (_Key.Length != 16 && _Key.Length != 24 && _Key.Length != 32)
            {
                throw new ArgumentException("_Key must be 16, 24 or 32 character");
            }
            if (_Iv.Length != 16)
            {
                throw new ArgumentException("_Iv must be 16 character");
            }

            if (!File.Exists(_FilePath))
            {
                throw new FileNotFoundException("Encryption error", _FilePath);
            }

            var key = Encoding.UTF8.GetBytes(_Key);
            var iv = Encoding.UTF8.GetBytes(_Iv);

            MemoryStream fOut = new MemoryStream();

            RijndaelManaged rijn = new RijndaelManaged()
            {
                Mode = CipherMode.CBC,
                Key = key,
                IV = iv,
                Padding = PaddingMode.Zeros
            };
            ICryptoTransform transform = rijn.CreateDecryptor();

            CryptoStream cryptoStream = new CryptoStream(fOut, transform, CryptoStreamMode.Write);

            FileStream msIn = new FileStream(_FilePath, FileMode.OpenOrCreate, FileAccess.Read, FileShare.Read);

            int data;
            while ((data = msIn.ReadByte()) != -1)
            {
                cryptoStream.WriteByte((byte)data);
            };
            // This pushes the last decrypted block into the memory stream before it is read.
            cryptoStream.FlushFinalBlock();

            msIn.Close();
            // Writing left the position at the end, so the stream is rewound for reading.
            fOut.Position = 0;
            // Trimming removes the zero padding, along with any NUL characters that ended the
            // original text.
            string text = new StreamReader(fOut).ReadToEnd().TrimEnd('\0');
            cryptoStream.Close();
            fOut.Close();
            return text;
        }
    }
}
