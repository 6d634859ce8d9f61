// Stand-in for the product's packed constants reader: the binary blob it reads is not in the
// source, so every read throws instead of returning a value.
using System;

namespace Singletons
{
    internal static class BinaryResource
    {
        public static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("Singletons.BinaryResource.ReadInt32(" + _Offset + "): the packed constants are not part of the source.");
        }
    }
}
