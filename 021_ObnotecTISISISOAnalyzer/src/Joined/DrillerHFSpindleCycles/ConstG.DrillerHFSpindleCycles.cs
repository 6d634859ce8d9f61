// Parameter keys the machine variants of the cycles (G946_EvoDECO10) name in their MacroParameters attributes and read
// under ConstG. Attributes need compile-time values: each key here is the one the post-processor sibling of the same
// cycle (G946_PP_EvoDECO10_PneumaticDrillerManagement) spells out for the same parameter line (KeyName "A",
// ParameterName "NewStateDriller1" ...).
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class ConstG
    {
        /// <summary>Program letters (MacroParameters KeyName).</summary>
        internal const string ParameterA = "A";
        internal const string ParameterB = "B";
        internal const string ParameterC = "C";

        /// <summary>Names of the G946 driller states (MacroParameters ParameterName).</summary>
        internal const string ParameterNewStateDriller1 = "NewStateDriller1";
        internal const string ParameterNewStateDriller2 = "NewStateDriller2";
        internal const string ParameterNewStateDriller3 = "NewStateDriller3";
    }
}
