// Parameter key and values the G902 machine variants (G902_EvoDECO2032, G902_SwissDECO) name under ConstG. The key
// follows the convention of ConstG.DrillerHFSpindleCycles (ParameterX = "X"); each number is the one its name spells, F marking a
// float; Activated is the value of an input switched on, as the cycles' signals are set with One.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class ConstG
    {
        /// <summary>Name of the G902 gripper parameter (MacroParameters ParameterName).</summary>
        internal const string ParameterCheckSensorGripper = "CheckSensorGripper";

        internal const int Zero = 0;
        internal const int One = 1;
        internal const int Six = 6;
        internal const int SixMinus = -6;
        internal const int OneThousandSevenHundredTwentyEight = 1728;
        internal const int OneThousandSevenHundredTwentyNine = 1729;
        internal const float OneF = 1F;
        internal const float OneZeroThreeEightF = 1038F;

        /// <summary>Value of an input set to activated.</summary>
        internal const int Activated = 1;
    }
}
