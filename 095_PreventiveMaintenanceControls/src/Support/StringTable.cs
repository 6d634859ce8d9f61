// Stand-in for the product's hidden-strings reader: the packed blob it reads is not in the
// source, so every read throws instead of returning a value.
using System;

namespace Support
{
    internal static class StringTable
    {
        public static string ReadString(int _Offset)
        {
            throw new NotSupportedException("Support.StringTable.ReadString(" + _Offset + "): the packed strings are not part of the source.");
        }
    }
}
