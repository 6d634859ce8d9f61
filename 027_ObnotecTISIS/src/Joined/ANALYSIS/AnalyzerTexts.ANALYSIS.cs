// The message texts of the analyzer's generator errors the speed test of the
// document analyzer reads (DocumentAnalyzer.TestLimitUsedSpeedMaximal). Their values are not in the sources: every reader throws.
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Resources
{
    internal static class Strings
    {
        internal static string GEN_ERR_SIMULATION_SPEED_USED_TOO_HIGH { get { throw new NotSupportedException(); } }
    }
}
