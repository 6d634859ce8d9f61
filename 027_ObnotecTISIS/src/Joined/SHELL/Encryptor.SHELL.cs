// The licence cache file's encryption as the licence manager calls it
// (Obnotec.TISIS.Encryptor.Encryptor): the AES file encryptor of the Encryptor part (042).
namespace Obnotec.TISIS.Encryptor
{
    public static class Encryptor
    {
        public static void EncryptToFile(string _Key, string _Iv, string _FilePath, string _Content)
        {
            global::Encryptor.FileEncryptorFIPS.WriteAllEncryptedText(_Key, _Iv, _FilePath, _Content);
        }

        public static string DecryptFromFile(string _Key, string _Iv, string _FilePath)
        {
            return global::Encryptor.FileEncryptorFIPS.ReadAllEncryptedText(_Key, _Iv, _FilePath);
        }
    }
}
