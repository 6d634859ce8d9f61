// Stand-in for the machine's resource strings (SW_DT26): the values are not part of the source,
// so every read throws NotSupportedException.
using System;

namespace TISIS.Machines.SwissDT26NCE_5_S
{
    internal static class SW_DT26
    {
        private static string Hidden => throw new NotSupportedException("SW_DT26: the value is not available.");

        internal static string ToolSystemDescription_T62NCE_T63NCE_T63_T65_T132_Fixed => Hidden;
    }
}
