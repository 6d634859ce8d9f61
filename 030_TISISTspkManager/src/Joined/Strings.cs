// Stands in for the string resources (Strings) the Tspkm manager builds file names with; the texts
// are not in the source, so every read throws.
using System;

namespace TISIS.TspkManager
{
    internal static class Strings
    {
        internal static string DotTspkExtension
        {
            get { throw new NotSupportedException("The string resources (Strings) are not in the source."); }
        }
    }
}
