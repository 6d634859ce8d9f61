// Stand-in for the product's hidden strings and constants readers (DelegateBinding.EmbeddedStrings,
// DelegateBinding.EmbeddedBlob), whose packed blob is not in the source. They keep the callers'
// signatures and refuse every read.
using System;

namespace DelegateBinding
{
    internal static class EmbeddedStrings
    {
        internal static string ReadString(int _Offset)
        {
            throw new NotSupportedException("EmbeddedStrings: the packed string blob is not available.");
        }
    }

    internal static class EmbeddedBlob
    {
        internal static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("EmbeddedBlob: the packed data blob is not available.");
        }

        internal static double ReadDouble(int _Offset)
        {
            throw new NotSupportedException("EmbeddedBlob: the packed data blob is not available.");
        }
    }
}
