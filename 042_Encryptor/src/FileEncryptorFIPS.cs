using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Encryptor
{
    public static class FileEncryptorFIPS
    {
        /// <summary>
        /// Create a new encrypted file and stores content to it.
        /// If the defined file path already in use the contents gets overwritten. 
        /// </summary>
        /// <param name="_Key">Encryption key (32byte)</param>
        /// <param name="_Iv">Encryption IV (16byte)</param>
        /// <param name="_FilePath">Sets the path and name where the file is going to be stored.</param>
        /// <param name="_Content">The content to store</param>
        public static void WriteAllEncryptedText(string _Key, string _Iv, string _FilePath, string _Content)
        {
            //Check arguments
            if (_Content == null || _Content.Length <= 8)
                throw new ArgumentException("Specified content was too small.");

            // This check only rejects strings of 4 or fewer characters. The real size rule is
            // enforced by aes.Key.
            if (_Key == null || _Key.Length <= 4)
                throw new ArgumentException("Defined key was missing or invalid!");

            if (_Iv == null || _Iv.Length <= 4)
                throw new ArgumentException("Defined iv was missing or invalid!");

            //Convert the key and IV from string to a byte[]
            byte[] key = Encoding.UTF8.GetBytes(_Key);
            // The UTF-8 byte count can differ from the character count. The key must encode to 16,
            // 24 or 32 bytes and the IV to exactly 16 bytes, or the setters below throw a
            // CryptographicException.
            byte[] iv = Encoding.UTF8.GetBytes(_Iv);

            //Set the encryption options and the key, iv. Start the Cryptostream to encrypt the data and store it to the file defined in the argument.
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                //Set encryption options
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                // Zero padding adds no length marker, so the bytes are extended with zeros to a
                // multiple of 16. For example, 20 bytes of content become 32 bytes. These zeros
                // come back when the file is read.
                aes.Padding = PaddingMode.Zeros;

                //Set Cryptostream
                using (ICryptoTransform crypt = aes.CreateEncryptor(aes.Key, aes.IV))
                {
                    using (var memStream = new MemoryStream())
                    {
                        using (var cryptStream = new CryptoStream(memStream, crypt, CryptoStreamMode.Write))
                        {
                            // Disposing the writer flushes it and disposes cryptStream, which
                            // writes the final zero-padded block into memStream. memStream must be
                            // read only after this block closes.
                            using (StreamWriter swCrypt = new StreamWriter(cryptStream))
                            {
                                //Write text from _Content to MemoryStream
                                swCrypt.Write(_Content);
                            }

                            //Write bytes from MemoryStream to file after its been processed in CryptoStream (Setting the encryption properties)
                            try
                            {
                                // FileMode.Create truncates an existing file, so any previous
                                // contents are replaced.
                                using (var fsEncrypted = new FileStream(_FilePath, FileMode.Create, FileAccess.Write))
                                {
                                    // memStream can still be read after cryptStream is closed
                                    // because ToArray works on a disposed MemoryStream.
                                    byte[] output = memStream.ToArray();
                                    fsEncrypted.Write(output, 0, output.Length);
                                }
                            }
                            catch (Exception)
                            {
                                //Failures while writing the file are passed on to the caller
                                throw;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Decrypts an encrypted file and stores its contents as a string that's completely passable.
        /// </summary>
        /// <param name="_Key">Encryption key (32byte)</param>
        /// <param name="_Iv">Encryption IV (16byte)</param>
        /// <param name="_FilePath">Defines which file to read (Should be an encrypted file)</param>
        /// <returns>Contents of a decrypted file as a string</returns>
        public static string ReadAllEncryptedText(string _Key, string _Iv, string _FilePath)
        {
            //Check arguments
            if (_Key == null || _Key.Length <= 4)
                throw new ArgumentException("Defined key was missing or invalid!");

            if (_Iv == null || _Iv.Length <= 4)
                throw new ArgumentException("Defined iv was missing or invalid!");

            //Convert the key and IV from string to a byte[]
            byte[] key = Encoding.UTF8.GetBytes(_Key);
            byte[] iv = Encoding.UTF8.GetBytes(_Iv);
            // This stays null only if an exception escapes first. In that case nothing is
            // returned.
            string outputText = null;

            //Set the encryption options and the key, iv. Start the Cryptostream to read the file, 
            //decrypt it and store its processed data to a MemoryStream to later store into a string.
            using (AesCryptoServiceProvider aes = new AesCryptoServiceProvider())
            {
                //Set encryption options
                aes.Key = key;
                aes.IV = iv;
                aes.Mode = CipherMode.CBC;
                // This has to match the writer's padding. With Zeros padding the decrypted text
                // can end in trailing '\0' characters, because the padding cannot be told apart
                // from the data.
                aes.Padding = PaddingMode.Zeros;

                // CBC decryption needs the same key and IV bytes that were used to write the file.
                // Otherwise the output is garbage, which Zeros padding does not detect.
                using (ICryptoTransform crypt = aes.CreateDecryptor(aes.Key, aes.IV))
                {
                    //Opens a Stream that reads a file converted to bytes.
                    using (var memStream = new MemoryStream(File.ReadAllBytes(_FilePath)))
                    {
                        //Opens a CryptoStream that takes bytes from memStream
                        using (var cryptStream = new CryptoStream(memStream, crypt, CryptoStreamMode.Read))
                        {
                            //Writes a text from bytes to string.
                            using (StreamReader swCrypt = new StreamReader(cryptStream))
                            {
                                // StreamReader detects the encoding from any byte-order mark and
                                // otherwise uses UTF-8. StreamWriter writes UTF-8 with no
                                // byte-order mark, so the two sides agree.
                                outputText = swCrypt.ReadToEnd();
                            }
                        }
                    }
                }
            }
            return outputText;
        }
    }
}
