// Stand-in for the product's packed-resource reader: the packed blob of hidden constants it
// reads is not in the source, so every read throws instead of returning a value.
using System;

namespace Support
{
    internal static class PackedResourceReader
    {
        public static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("Support.PackedResourceReader.ReadInt32(" + _Offset + "): the packed constants are not part of the source.");
        }

        public static long ReadInt64(int _Offset)
        {
            throw new NotSupportedException("Support.PackedResourceReader.ReadInt64(" + _Offset + "): the packed constants are not part of the source.");
        }
    }
}
