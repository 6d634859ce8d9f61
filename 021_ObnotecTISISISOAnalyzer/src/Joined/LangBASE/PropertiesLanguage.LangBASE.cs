// Stand-in for the analyzer's language resource strings (Properties/Language.resx), which are not part of the
// source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    /// <summary>Default values of the front tapping cycle (ISOLanguageBase.DecodeFrontTappingCycle.cs), read from the language resources.</summary>
    internal static partial class Language
    {
        internal static string FrontTappingCycle_SpindleSpinUpTime1_Def { get { throw NotAvailable("FrontTappingCycle_SpindleSpinUpTime1_Def"); } }
        internal static string FrontTappingCycle_SpindleSpeedSpinupSpeed_Def { get { throw NotAvailable("FrontTappingCycle_SpindleSpeedSpinupSpeed_Def"); } }
        internal static string FrontTappingCycle_SpindleSpinUpTime2_Def { get { throw NotAvailable("FrontTappingCycle_SpindleSpinUpTime2_Def"); } }
        internal static string FrontTappingCycle_EnableTolerance_Def { get { throw NotAvailable("FrontTappingCycle_EnableTolerance_Def"); } }
        internal static string FrontTappingCycle_PeakTorque_Def { get { throw NotAvailable("FrontTappingCycle_PeakTorque_Def"); } }
        internal static string FrontTappingCycle_FeedrateForYContros_Def { get { throw NotAvailable("FrontTappingCycle_FeedrateForYContros_Def"); } }
        internal static string FrontTappingCycle_TappingDepth_Def { get { throw NotAvailable("FrontTappingCycle_TappingDepth_Def"); } }
        internal static string FrontTappingCycle_TappingPitch_Def { get { throw NotAvailable("FrontTappingCycle_TappingPitch_Def"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
