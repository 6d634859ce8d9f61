// Stand-in for the screen's hidden-strings reader and for the decoder of its packed constants
// (EmbeddedData): the packed blob they read is not in the source, so every read throws instead of
// returning a value.
using System;
using System.IO;

namespace Helpers
{
    internal static class StringTable
    {
        internal static string Get(int _Id)
        {
            throw new NotSupportedException("Helpers.StringTable.Get(" + _Id + "): the packed strings are not part of the source.");
        }
    }

    internal static class ResourceDecoder
    {
        internal static byte[] Decode(long _Key, Stream _Stream)
        {
            throw new NotSupportedException("Helpers.ResourceDecoder.Decode: the packed constants are not part of the source.");
        }
    }
}
