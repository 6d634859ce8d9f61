// Stand-in for the extranet's token cipher (SolroTro.Extranet.PC.HashAlgorithm): its key is not in
// the source, so it refuses to encrypt and decrypt.
using System;

namespace SolroTro.Extranet.PC
{
    public class HashAlgorithm
    {
        public static HashAlgorithm Default { get; } = new HashAlgorithm();

        public byte[] GetEncryptedBytes(string _Text)
        {
            throw new NotSupportedException("HashAlgorithm: the extranet token key is not in the source.");
        }

        public string GetDecryptedString(byte[] _Data)
        {
            throw new NotSupportedException("HashAlgorithm: the extranet token key is not in the source.");
        }
    }
}
