// Stand-in for the product's hidden constant table reader (Holders.ConstantTable), whose packed
// blob is not in the source. It keeps the callers' signature and refuses every read.
using System;

namespace Holders
{
    internal static class ConstantTable
    {
        internal static int GetValue(int _Offset)
        {
            throw new NotSupportedException("ConstantTable: the packed constant blob is not available.");
        }
    }
}
