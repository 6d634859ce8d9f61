// The assistant list's code filter: string.ContainAny(gCodes, mCodes, codes...). Read from its call site
// ("a function is kept when its code matches one of the listed codes under the active G/M flags"): the two flags
// say whether the listed G codes and the listed M codes take part; the text is kept when it contains one of the
// codes that take part (letters compared without regard to case).
using System;
using System.Linq;

namespace Obnotec.TISIS
{
    public static class StringContainAnyExtensions
    {
        public static bool ContainAny(this string _Text, bool _GCodes, bool _MCodes, params string[] _Codes)
        {
            if (string.IsNullOrEmpty(_Text) || _Codes == null)
            {
                return false;
            }
            return _Codes.Where(c => !string.IsNullOrEmpty(c))
                         .Where(c => (_GCodes && char.ToUpperInvariant(c[0]) == 'G') || (_MCodes && char.ToUpperInvariant(c[0]) == 'M'))
                         .Any(c => _Text.IndexOf(c, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
