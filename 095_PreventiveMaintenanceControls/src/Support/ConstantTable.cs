// Stand-in for the product's hidden-constants reader: the packed blob it reads is not in the
// source, so every read throws instead of returning a value.
using System;

namespace Support
{
    internal static class ConstantTable
    {
        public static int ReadInt32(int _Offset)
        {
            throw new NotSupportedException("Support.ConstantTable.ReadInt32(" + _Offset + "): the packed constants are not part of the source.");
        }

        public static double ReadDouble(int _Offset)
        {
            throw new NotSupportedException("Support.ConstantTable.ReadDouble(" + _Offset + "): the packed constants are not part of the source.");
        }
    }
}
