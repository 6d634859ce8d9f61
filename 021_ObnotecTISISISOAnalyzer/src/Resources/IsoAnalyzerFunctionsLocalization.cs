// Stand-in for the analyzer's resource strings (Functions/IsoAnalyzerFunctionsLocalization.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    internal static partial class IsoAnalyzerFunctionsLocalization
    {
        internal static string ISOAnalyzerSwitchingZAxesChannelParameter
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSwitchingZAxesChannelParameter is not available."); }
        }
    }
}
