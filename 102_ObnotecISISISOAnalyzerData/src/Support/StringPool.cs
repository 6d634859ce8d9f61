// Stand-in for the reader of the packed strings. The packed data is not part of the source, so
// every read throws NotSupportedException.
using System;

namespace Support
{
    internal static class StringPool
    {
        internal static string ReadString(int _Offset)
        {
            throw new NotSupportedException("Packed string " + _Offset + " is not available.");
        }
    }
}
