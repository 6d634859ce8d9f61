// Stand-in for the product's hidden strings and constants readers (Holders.EmbeddedStringReader,
// Holders.EmbeddedDataReader), whose packed blob is not in the source. They keep the callers'
// signatures and refuse every read.
using System;

namespace Holders
{
    internal static class EmbeddedStringReader
    {
        internal static string ReadString(int _Offset)
        {
            throw new NotSupportedException("EmbeddedStringReader: the packed string blob is not available.");
        }
    }

    internal static class EmbeddedDataReader
    {
        internal static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("EmbeddedDataReader: the packed data blob is not available.");
        }
    }
}
