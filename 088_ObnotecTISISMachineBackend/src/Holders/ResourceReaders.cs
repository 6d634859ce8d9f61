// Stand-in for the product's hidden strings and constants readers (Holders.ResourceBlobReader,
// Holders.ResourceStringReader), whose packed blob is not in the source. They keep the callers'
// signatures and refuse every read.
using System;

namespace Holders
{
    internal static class ResourceBlobReader
    {
        internal static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("ResourceBlobReader: the packed data blob is not available.");
        }

        internal static double ReadDouble(int _Offset)
        {
            throw new NotSupportedException("ResourceBlobReader: the packed data blob is not available.");
        }
    }

    internal static class ResourceStringReader
    {
        internal static string ReadString(int _Offset)
        {
            throw new NotSupportedException("ResourceStringReader: the packed string blob is not available.");
        }
    }
}
