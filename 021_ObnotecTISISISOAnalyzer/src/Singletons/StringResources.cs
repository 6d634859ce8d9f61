// Stand-in for the reader of the analyzer's packed strings. The packed data is not part of the
// source, so every read throws NotSupportedException.
using System;

namespace Singletons
{
    internal static partial class StringResources
    {
        internal static string ReadString(int _Id)
        {
            throw new NotSupportedException("Packed string " + _Id + " is not available.");
        }

        internal static string GetMessage(int _Id)
        {
            throw new NotSupportedException("Packed string " + _Id + " is not available.");
        }
    }
}
