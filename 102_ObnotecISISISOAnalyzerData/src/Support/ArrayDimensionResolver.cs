// Stand-in for the reader of the packed numeric defaults of the machine structure. The packed
// data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Support
{
    internal static class ArrayDimensionResolver
    {
        internal static int GetInt32(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }

        internal static double GetDouble(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }
    }
}
