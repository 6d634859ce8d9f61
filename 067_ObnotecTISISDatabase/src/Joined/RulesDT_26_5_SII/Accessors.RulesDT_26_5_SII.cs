// Accessors: the forwarding holder through which the DT_26_5_SII article rules read the product's
// hidden strings and constants (Accessors.EmbeddedStrings.ReadString, Accessors.EmbeddedBlob.ReadInt32).
// It forwards to the readers of the same names (DelegateBinding.EmbeddedStrings / EmbeddedBlob,
// src\Joined\EmbeddedReaders.cs), which refuse every read: no values.
namespace DelegateBinding
{
    internal static class Accessors
    {
        internal static class EmbeddedStrings
        {
            internal static string ReadString(int _Offset)
            {
                return global::DelegateBinding.EmbeddedStrings.ReadString(_Offset);
            }
        }

        internal static class EmbeddedBlob
        {
            internal static int ReadInt32(int _Offset)
            {
                return global::DelegateBinding.EmbeddedBlob.ReadInt32(_Offset);
            }
        }
    }
}
