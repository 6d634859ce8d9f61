// Stand-in for the product's string table reader: the packed string blob it reads is not in the
// source, so every read throws instead of returning text.
using System;

namespace Singletons
{
    internal static class StringTable
    {
        public static string ReadString(int _Id)
        {
            throw new NotSupportedException("Singletons.StringTable.ReadString(" + _Id + "): the packed strings are not part of the source.");
        }
    }
}
