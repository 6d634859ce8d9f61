// Members SwissDeco36_9T_ISO.cs calls that exist nowhere else.
// The tables and codes it registers its functions under are those SwissDeco36_9G_ISO, the dialect next to it, registers the
// same functions under: its channel 1, 2 and 3 tables (keys -1, -2, -3: the call axis switching class of channel 1, 2 and 3
// goes to c_G210, c_G810 and c_G900 here, to -1, -2 and -3 there; G923 to channels 1 and 3 in both) and the codes "G908",
// "G923" and the axis switching names. The parameter names its decoders compare (ISO_G908_..., ISO_G923_..., ISO_G51/G97/
// G98/G454, ISO_AxisIndex, _ThreeJawHolder_ZOffset, _Archimedean_..., Appendix_SlaveChannel) are not in the source and do not
// match the letters the functions are decoded under (SwissDeco36_9G_ISO reads P3, P5 ...): reading one throws, as the
// labels of SwissDECO36_9 do (Runtime/DECO/SwissDECO36_9.Joins.DECO.cs).
// Members no caller or sibling explains: GetDoubleValue (the value of a parameter the block did not give: the defaults are
// not in the source).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9
{
    public partial class SwissDeco36_9T_ISO : TMCISOLanguageSwissMachine3Channel
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        /// <summary>Table of the functions of channel 1 (SwissDeco36_9G_ISO's key -1).</summary>
        private const int c_G210 = -1;
        /// <summary>Table of the functions of channel 2 (SwissDeco36_9G_ISO's key -2).</summary>
        private const int c_G810 = -2;
        /// <summary>Table of the functions of channel 3 (SwissDeco36_9G_ISO's key -3).</summary>
        private const int c_G900 = -3;

        /// <summary>Codes the dialect registers its functions under, as SwissDeco36_9G_ISO spells them.</summary>
        private static class GCode
        {
            internal const string c_PP_SwissDECO_CoolantManagement = "G908";
            internal const string c_SwissMove = "CallAxisForSwitchingSynchronizedChannel1";
            internal const string c_AxisMove = "FreeAxisForSwitchingSynchronizedChannel1";
            internal const string c_DefaultBarUnloadingProcessClamped = "G923";
        }

        private static string Appendix_SlaveChannel { get { throw NotDetermined("SwissDeco36_9T_ISO.Appendix_SlaveChannel"); } }
        private static string ISO_AxisIndex { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_AxisIndex"); } }
        private static string ISO_G454 { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G454"); } }
        private static string ISO_G51 { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G51"); } }
        private static string ISO_G908_ChannelSequence { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G908_ChannelSequence"); } }
        private static string ISO_G908_CleaningBeforeLoading { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G908_CleaningBeforeLoading"); } }
        private static string ISO_G908_CleaningEnabled { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G908_CleaningEnabled"); } }
        private static string ISO_G908_Enabled { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G908_Enabled"); } }
        private static string ISO_G908_Pass { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G908_Pass"); } }
        private static string ISO_G908_ScrewCooling { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G908_ScrewCooling"); } }
        private static string ISO_G908_WorkDetection { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G908_WorkDetection"); } }
        private static string ISO_G923_AppendBackExtractionToLoad { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_AppendBackExtractionToLoad"); } }
        private static string ISO_G923_BarInnerDiameter { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_BarInnerDiameter"); } }
        private static string ISO_G923_BarLongueurMax { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_BarLongueurMax"); } }
        private static string ISO_G923_BarOuterDiameter { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_BarOuterDiameter"); } }
        private static string ISO_G923_BarSection { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_BarSection"); } }
        private static string ISO_G923_CleaningBeforeLoadingEnabled { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_CleaningBeforeLoadingEnabled"); } }
        private static string ISO_G923_CleaningEnabled { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_CleaningEnabled"); } }
        private static string ISO_G923_GetZOffsetFromThreeJawHolder { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_GetZOffsetFromThreeJawHolder"); } }
        private static string ISO_G923_HPAC_Enable { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_HPAC_Enable"); } }
        private static string ISO_G923_HPAC_LubricantQuantity_IDN { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_HPAC_LubricantQuantity_IDN"); } }
        private static string ISO_G923_HPAC_LubricantQuantity_ValueOff { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_HPAC_LubricantQuantity_ValueOff"); } }
        private static string ISO_G923_HPAC_LubricantQuantity_ValueOn { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_HPAC_LubricantQuantity_ValueOn"); } }
        private static string ISO_G923_IsClosePassCoolingEnabled { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_IsClosePassCoolingEnabled"); } }
        private static string ISO_G923_IsOpeningPassCoolingEnabled { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_IsOpeningPassCoolingEnabled"); } }
        private static string ISO_G923_LowLeverUnloadingEnabled { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_LowLeverUnloadingEnabled"); } }
        private static string ISO_G923_LowPressureAutomaticControler_Enable { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_LowPressureAutomaticControler_Enable"); } }
        private static string ISO_G923_MoveMode { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_MoveMode"); } }
        private static string ISO_G923_MovePassScrewCooling { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_MovePassScrewCooling"); } }
        private static string ISO_G923_ObstacleAxisPosition { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_ObstacleAxisPosition"); } }
        private static string ISO_G923_ObstacleDetectionDelay { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_ObstacleDetectionDelay"); } }
        private static string ISO_G923_ObstacleDetectionTimeOut { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_ObstacleDetectionTimeOut"); } }
        private static string ISO_G923_ObstacleDistance { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_ObstacleDistance"); } }
        private static string ISO_G923_ObstacleECodeOnChannelAxis { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_ObstacleECodeOnChannelAxis"); } }
        private static string ISO_G923_ObstacleVectorialAcceleration { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_ObstacleVectorialAcceleration"); } }
        private static string ISO_G923_ObstacleVectorialSpeed { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_ObstacleVectorialSpeed"); } }
        private static string ISO_G923_PPYPillarSucking { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_PPYPillarSucking"); } }
        private static string ISO_G923_PartUnClampingMode { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_PartUnClampingMode"); } }
        private static string ISO_G923_PieceWidth { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_PieceWidth"); } }
        private static string ISO_G923_UnHoldDelay { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_UnHoldDelay"); } }
        private static string ISO_G923_XSlideHomeRelativePosition { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G923_XSlideHomeRelativePosition"); } }
        private static string ISO_G97 { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G97"); } }
        private static string ISO_G98 { get { throw NotDetermined("SwissDeco36_9T_ISO.ISO_G98"); } }
        private static string _Archimedean_OuterDiameter { get { throw NotDetermined("SwissDeco36_9T_ISO._Archimedean_OuterDiameter"); } }
        private static string _Archimedean_Pitch { get { throw NotDetermined("SwissDeco36_9T_ISO._Archimedean_Pitch"); } }
        private static string _Archimedean_Speed { get { throw NotDetermined("SwissDeco36_9T_ISO._Archimedean_Speed"); } }
        private static string _ThreeJawHolder_ZOffset { get { throw NotDetermined("SwissDeco36_9T_ISO._ThreeJawHolder_ZOffset"); } }

        /// <summary>Value of the parameter given by the word's elements (the first one; the line number is the element's own).</summary>
        private T GetFunctionParameter<T>(List<SyntaxAnalyserCodeElement> _Elements, int _LineNumber)
        {
            return GetFunctionParameter<T>(_Elements.First()).Value;
        }

        private double GetDoubleValue(string _Name) { throw new NotSupportedException("GetDoubleValue: target not determined"); }
    }

    /// <summary>Real-valued (fractional) program variable values, as the dialect writes them: invariant text.</summary>
    internal static class NumericalVariablesSettings
    {
        internal static double Fractional(string _Value)
        {
            return double.Parse(_Value, CultureInfo.InvariantCulture);
        }
    }

    internal static class SwissDeco36_9TNames
    {
        extension(EnumUnit)
        {
            /// <summary>Inch (<see cref="EnumUnit.INCH"/>).</summary>
            internal static EnumUnit e_Inch { get { return EnumUnit.INCH; } }
        }

        extension(VariableSettings _Variables)
        {
            /// <summary>
            /// Sets a named real program variable (<see cref="MainVariableNames"/>); a program variable keeps no unit.
            /// </summary>
            internal void AddVariable(string _Name, EnumUnit _Unit, double _Value)
            {
                _Variables.AddVariable(_Name, EnumVariableType.REAL, _Value);
            }
        }
    }
}
