// Stand-in for the reader of the analyzer's packed numeric constants. The packed data is not part
// of the source, so every read throws NotSupportedException.
using System;

namespace Singletons
{
    internal static class EmbeddedDataReader
    {
        internal static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }

        internal static double ReadDouble(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }

        internal static int GetInt(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }

        internal static double GetDouble(int _Offset)
        {
            throw new NotSupportedException("Packed value " + _Offset + " is not available.");
        }
    }
}
