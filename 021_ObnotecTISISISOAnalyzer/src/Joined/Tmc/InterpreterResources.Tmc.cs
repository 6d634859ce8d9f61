// Stand-in for resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    /// <summary>Resource strings of the Swiss ST 26 ISO macros.</summary>
    internal static partial class InterpreterResources
    {
        internal static string AfterOpeningColletDwellIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource AfterOpeningColletDwellIsomacrosDescription is not available."); }
        }

        internal static string BeforeClosingColletDwellIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource BeforeClosingColletDwellIsomacrosDescription is not available."); }
        }

        internal static string ClosingColletDwellIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource ClosingColletDwellIsomacrosDescription is not available."); }
        }

        internal static string CoolantIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource CoolantIsomacrosDescription is not available."); }
        }

        internal static string DeburringAxisXValueIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource DeburringAxisXValueIsomacrosDescription is not available."); }
        }

        internal static string DeburringTypeIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource DeburringTypeIsomacrosDescription is not available."); }
        }

        internal static string EndDiameterIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource EndDiameterIsomacrosDescription is not available."); }
        }

        internal static string FeedInOutBushZAxisIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource FeedInOutBushZAxisIsomacrosDescription is not available."); }
        }

        internal static string InOutBarAxisZLengthIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource InOutBarAxisZLengthIsomacrosDescription is not available."); }
        }

        internal static string SpindleSpeedIsomacrosDescription
        {
            get { throw new NotSupportedException("Resource SpindleSpeedIsomacrosDescription is not available."); }
        }
    }
}
