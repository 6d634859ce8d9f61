// Stand-in for the product's hidden-constants and hidden-strings readers: the packed blob they
// read is not in the source, so every read throws instead of returning a value.
using System;

namespace AntiDebugging
{
    internal static class EmbeddedBlob
    {
        public static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("EmbeddedBlob.ReadInt32(" + _Offset + "): the packed constants are not part of the source.");
        }

        public static float ReadSingle(int _Offset)
        {
            throw new NotSupportedException("EmbeddedBlob.ReadSingle(" + _Offset + "): the packed constants are not part of the source.");
        }

        public static double ReadDouble(int _Offset)
        {
            throw new NotSupportedException("EmbeddedBlob.ReadDouble(" + _Offset + "): the packed constants are not part of the source.");
        }
    }

    internal static class StringTable
    {
        public static string ReadString(int _Offset)
        {
            throw new NotSupportedException("StringTable.ReadString(" + _Offset + "): the packed strings are not part of the source.");
        }
    }
}
