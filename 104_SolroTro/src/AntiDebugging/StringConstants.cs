// Stand-in for the product's hidden string constants reader: the packed strings it reads are not
// in the source, so every read throws instead of returning text.
using System;

namespace AntiDebugging
{
    internal static class StringConstants
    {
        public static string Get(int _Id)
        {
            throw new NotSupportedException("AntiDebugging.StringConstants.Get(" + _Id + "): the packed strings are not part of the source.");
        }
    }
}
