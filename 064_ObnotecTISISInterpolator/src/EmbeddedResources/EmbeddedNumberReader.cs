// Stand-in for the reader of the interpolator's packed numbers. The packed data is not part of
// the source, so every read throws NotSupportedException.
using System;

namespace EmbeddedResources
{
    internal static class EmbeddedNumberReader
    {
        internal static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }

        internal static double ReadDouble(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }
    }
}
