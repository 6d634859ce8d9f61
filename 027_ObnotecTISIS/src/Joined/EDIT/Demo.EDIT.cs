// The texts of the part-variable and sub-program file ribbons (packed texts: the
// reader throws).
using System;

namespace Obnotec.TISIS
{
    internal static class Demo
    {
        internal static string NoInputDataLoaded { get { throw new NotSupportedException("Packed text Demo.NoInputDataLoaded is not available."); } }
        internal static string ConfirmQuitPauseProgramText { get { throw new NotSupportedException("Packed text Demo.ConfirmQuitPauseProgramText is not available."); } }
    }
}
