// Stand-ins for the readers of the assistants' packed texts.
// The packed data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant
{
    internal static partial class L
    {
        internal static string G(int _Arg0) { throw new NotSupportedException("Packed text L.G is not available."); }
    }
    internal static partial class AssistantsLocalization
    {
        internal static string Letter_A { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_A is not available."); } }
        internal static string Letter_B { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_B is not available."); } }
        internal static string Letter_C { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_C is not available."); } }
        internal static string Letter_D { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_D is not available."); } }
        internal static string Letter_E { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_E is not available."); } }
        internal static string Letter_F { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_F is not available."); } }
        internal static string Letter_G { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_G is not available."); } }
        internal static string Letter_H { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_H is not available."); } }
        internal static string Letter_I { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_I is not available."); } }
        internal static string Letter_J { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_J is not available."); } }
        internal static string Letter_K { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_K is not available."); } }
        internal static string Letter_L { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_L is not available."); } }
        internal static string Letter_M { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_M is not available."); } }
        internal static string Letter_N { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_N is not available."); } }
        internal static string Letter_O { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_O is not available."); } }
        internal static string Letter_P { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_P is not available."); } }
        internal static string Letter_Q { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_Q is not available."); } }
        internal static string Letter_R { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_R is not available."); } }
        internal static string Letter_S { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_S is not available."); } }
        internal static string Letter_T { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_T is not available."); } }
        internal static string Letter_U { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_U is not available."); } }
        internal static string Letter_V { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_V is not available."); } }
        internal static string Letter_W { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_W is not available."); } }
        internal static string Letter_X { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_X is not available."); } }
        internal static string Letter_Y { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_Y is not available."); } }
        internal static string Letter_Z { get { throw new NotSupportedException("Packed text AssistantsLocalization.Letter_Z is not available."); } }
    }
    internal static partial class TisisCulture
    {
        internal static string String154 { get { throw new NotSupportedException("Packed text TisisCulture.String154 is not available."); } }
        internal static string String17 { get { throw new NotSupportedException("Packed text TisisCulture.String17 is not available."); } }
        internal static string String20 { get { throw new NotSupportedException("Packed text TisisCulture.String20 is not available."); } }
        internal static string String21 { get { throw new NotSupportedException("Packed text TisisCulture.String21 is not available."); } }
        internal static string String22 { get { throw new NotSupportedException("Packed text TisisCulture.String22 is not available."); } }
        internal static string String275 { get { throw new NotSupportedException("Packed text TisisCulture.String275 is not available."); } }
        internal static string String278 { get { throw new NotSupportedException("Packed text TisisCulture.String278 is not available."); } }
        internal static string String291 { get { throw new NotSupportedException("Packed text TisisCulture.String291 is not available."); } }
        internal static string String292 { get { throw new NotSupportedException("Packed text TisisCulture.String292 is not available."); } }
        internal static string String293 { get { throw new NotSupportedException("Packed text TisisCulture.String293 is not available."); } }
        internal static string String294 { get { throw new NotSupportedException("Packed text TisisCulture.String294 is not available."); } }
        internal static string String295 { get { throw new NotSupportedException("Packed text TisisCulture.String295 is not available."); } }
        internal static string String296 { get { throw new NotSupportedException("Packed text TisisCulture.String296 is not available."); } }
        internal static string String858 { get { throw new NotSupportedException("Packed text TisisCulture.String858 is not available."); } }
        internal static string String861 { get { throw new NotSupportedException("Packed text TisisCulture.String861 is not available."); } }
        internal static string String865 { get { throw new NotSupportedException("Packed text TisisCulture.String865 is not available."); } }
        internal static string String866 { get { throw new NotSupportedException("Packed text TisisCulture.String866 is not available."); } }
        internal static string String868 { get { throw new NotSupportedException("Packed text TisisCulture.String868 is not available."); } }
    }
    internal static partial class StudioLocalization
    {
        internal static string Get(object _Arg0) { throw new NotSupportedException("Packed text StudioLocalization.Get is not available."); }
        internal static string Get2(object _Arg0) { throw new NotSupportedException("Packed text StudioLocalization.Get2 is not available."); }
    }
    internal static partial class ISOAssistantsRes
    {
        internal static string G974_ParameterEngravingType_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterEngravingType_2 is not available."); } }
        internal static string G974_ParameterEngravingType_3 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterEngravingType_3 is not available."); } }
        internal static string G974_ParameterEngravingType_4 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterEngravingType_4 is not available."); } }
        internal static string G974_ParameterEngravingType_ToolTip_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterEngravingType_ToolTip_2 is not available."); } }
        internal static string G974_ParameterEngravingType_ToolTip_3 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterEngravingType_ToolTip_3 is not available."); } }
        internal static string G974_ParameterEngravingType_ToolTip_4 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterEngravingType_ToolTip_4 is not available."); } }
        internal static string G974_ParameterMachiningMode_1 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMachiningMode_1 is not available."); } }
        internal static string G974_ParameterMachiningMode_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMachiningMode_2 is not available."); } }
        internal static string G974_ParameterMachiningMode_ToolTip_1 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMachiningMode_ToolTip_1 is not available."); } }
        internal static string G974_ParameterMachiningMode_ToolTip_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMachiningMode_ToolTip_2 is not available."); } }
        internal static string G974_ParameterMirrorMode_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMirrorMode_2 is not available."); } }
        internal static string G974_ParameterMirrorMode_3 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMirrorMode_3 is not available."); } }
        internal static string G974_ParameterMirrorMode_ToolTip_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMirrorMode_ToolTip_2 is not available."); } }
        internal static string G974_ParameterMirrorMode_ToolTip_3 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterMirrorMode_ToolTip_3 is not available."); } }
        internal static string G974_ParameterSensOfLetters_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterSensOfLetters_2 is not available."); } }
        internal static string G974_ParameterSensOfLetters_3 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterSensOfLetters_3 is not available."); } }
        internal static string G974_ParameterSensOfLetters_ToolTip_2 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterSensOfLetters_ToolTip_2 is not available."); } }
        internal static string G974_ParameterSensOfLetters_ToolTip_3 { get { throw new NotSupportedException("Packed text ISOAssistantsRes.G974_ParameterSensOfLetters_ToolTip_3 is not available."); } }
    }
    internal static partial class LocalizationsTisis
    {
        internal static class Properties
        {
            internal static class Resources
            {
                internal static string LTID_DISABLE_DIALOG { get { throw new NotSupportedException("Packed text Resources.LTID_DISABLE_DIALOG is not available."); } }
                internal static string LTID_FUNC_PARAM_JUMPLINEADDRESS { get { throw new NotSupportedException("Packed text Resources.LTID_FUNC_PARAM_JUMPLINEADDRESS is not available."); } }
                internal static string LTID_PARAM_ATHOMEPOSITION { get { throw new NotSupportedException("Packed text Resources.LTID_PARAM_ATHOMEPOSITION is not available."); } }
                internal static string LTID_PARAM_HERE { get { throw new NotSupportedException("Packed text Resources.LTID_PARAM_HERE is not available."); } }
                internal static string LTID_PARAM_NO { get { throw new NotSupportedException("Packed text Resources.LTID_PARAM_NO is not available."); } }
                internal static string LTID_PARAM_YES { get { throw new NotSupportedException("Packed text Resources.LTID_PARAM_YES is not available."); } }
            }
        }
    }
    internal static partial class TSP
    {
        internal static class Assistant
        {
            internal static string PARAM_EXTERIEUR { get { throw new NotSupportedException("Packed text Assistant.PARAM_EXTERIEUR is not available."); } }
            internal static string PARAM_FORME_OUTIL { get { throw new NotSupportedException("Packed text Assistant.PARAM_FORME_OUTIL is not available."); } }
            internal static string PARAM_MODE_POSITION_OR_SYNCRO { get { throw new NotSupportedException("Packed text Assistant.PARAM_MODE_POSITION_OR_SYNCRO is not available."); } }
            internal static string PARAM_NO_MATIERE { get { throw new NotSupportedException("Packed text Assistant.PARAM_NO_MATIERE is not available."); } }
            internal static string PARAM_NO_PROGRAMME_ORIGINE { get { throw new NotSupportedException("Packed text Assistant.PARAM_NO_PROGRAMME_ORIGINE is not available."); } }
            internal static string PARAM_R0_EXTERIEUR { get { throw new NotSupportedException("Packed text Assistant.PARAM_R0_EXTERIEUR is not available."); } }
        }
    }
    internal static partial class Message
    {
        internal static string Get(int _Arg0) { throw new NotSupportedException("Packed text Message.Get is not available."); }
    }
    internal static partial class LG
    {
        internal static string Get(int _Arg0) { throw new NotSupportedException("Packed text LG.Get is not available."); }
    }
    internal static partial class _L
    {
        internal static string S(int _Arg0) { throw new NotSupportedException("Packed text _L.S is not available."); }
    }
    internal static partial class ResourcesText
    {
        internal static string TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B1000_MSG { get { throw new NotSupportedException("Packed text ResourcesText.TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B1000_MSG is not available."); } }
        internal static string TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B100_MSG { get { throw new NotSupportedException("Packed text ResourcesText.TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B100_MSG is not available."); } }
        internal static string TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B10_MSG { get { throw new NotSupportedException("Packed text ResourcesText.TEXTBOX_SINUSOIDAL_ASSISTANT_SINUSOIPRECISION_DIVISOR_B10_MSG is not available."); } }
        internal static string TT_SINUSOID_DIVISOR_B10 { get { throw new NotSupportedException("Packed text ResourcesText.TT_SINUSOID_DIVISOR_B10 is not available."); } }
        internal static string TT_SINUSOID_DIVISOR_B100 { get { throw new NotSupportedException("Packed text ResourcesText.TT_SINUSOID_DIVISOR_B100 is not available."); } }
        internal static string TT_SINUSOID_DIVISOR_B1000 { get { throw new NotSupportedException("Packed text ResourcesText.TT_SINUSOID_DIVISOR_B1000 is not available."); } }
    }
    internal static partial class UILanguageResources
    {
        internal static string ISOASSISTANT_G901CHKOPSENSOR_PARAM_VALUE_DESCRIPTION_OPATSENSOROFF { get { throw new NotSupportedException("Packed text UILanguageResources.ISOASSISTANT_G901CHKOPSENSOR_PARAM_VALUE_DESCRIPTION_OPATSENSOROFF is not available."); } }
        internal static string ISOASSISTANT_G901CHKOPSENSOR_PARAM_VALUE_OPATSENSOROFF { get { throw new NotSupportedException("Packed text UILanguageResources.ISOASSISTANT_G901CHKOPSENSOR_PARAM_VALUE_OPATSENSOROFF is not available."); } }
        internal static string ISOASSISTANT_G902CHKOPSENSOR_PARAM_VALUE_DESCRIPTION_OPATSENSORON { get { throw new NotSupportedException("Packed text UILanguageResources.ISOASSISTANT_G902CHKOPSENSOR_PARAM_VALUE_DESCRIPTION_OPATSENSORON is not available."); } }
        internal static string ISOASSISTANT_G902CHKOPSENSOR_PARAM_VALUE_OPATSENSORON { get { throw new NotSupportedException("Packed text UILanguageResources.ISOASSISTANT_G902CHKOPSENSOR_PARAM_VALUE_OPATSENSORON is not available."); } }
    }
    internal static partial class TISISAssistantParameterList
    {
        internal static string DT496 { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.DT496 is not available."); } }
        internal static string EB200 { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.EB200 is not available."); } }
        internal static string EB747 { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.EB747 is not available."); } }
        internal static string Ejector { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.Ejector is not available."); } }
        internal static string Extractor { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.Extractor is not available."); } }
        internal static string GX20 { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.GX20 is not available."); } }
        internal static string GuideBushTypeOption { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.GuideBushTypeOption is not available."); } }
        internal static string GuideBushTypeOptionValue { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.GuideBushTypeOptionValue is not available."); } }
        internal static string HK69 { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.HK69 is not available."); } }
        internal static string Mechanical { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.Mechanical is not available."); } }
        internal static string No { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.No is not available."); } }
        internal static string Yes { get { throw new NotSupportedException("Packed text TISISAssistantParameterList.Yes is not available."); } }
    }
    internal static partial class TISISAssistantParameterNameList
    {
        internal static string ExtractorType { get { throw new NotSupportedException("Packed text TISISAssistantParameterNameList.ExtractorType is not available."); } }
        internal static string GuideBushType { get { throw new NotSupportedException("Packed text TISISAssistantParameterNameList.GuideBushType is not available."); } }
        internal static string TestBetaAxis { get { throw new NotSupportedException("Packed text TISISAssistantParameterNameList.TestBetaAxis is not available."); } }
        internal static string TestCutting { get { throw new NotSupportedException("Packed text TISISAssistantParameterNameList.TestCutting is not available."); } }
    }
    internal static partial class Parameters_Library
    {
        internal static string G989_F_MIRROR_DIRECT { get { throw new NotSupportedException("Packed text Parameters_Library.G989_F_MIRROR_DIRECT is not available."); } }
        internal static string G989_F_MIRROR_DIRECT_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_F_MIRROR_DIRECT_VALUE is not available."); } }
        internal static string G989_F_MIRROR_MIRRORED { get { throw new NotSupportedException("Packed text Parameters_Library.G989_F_MIRROR_MIRRORED is not available."); } }
        internal static string G989_F_MIRROR_MIRRORED_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_F_MIRROR_MIRRORED_VALUE is not available."); } }
        internal static string G989_M_MACHINING_MODE_MODULO { get { throw new NotSupportedException("Packed text Parameters_Library.G989_M_MACHINING_MODE_MODULO is not available."); } }
        internal static string G989_M_MACHINING_MODE_MODULO_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_M_MACHINING_MODE_MODULO_VALUE is not available."); } }
        internal static string G989_M_MACHINING_MODE_NORMAL { get { throw new NotSupportedException("Packed text Parameters_Library.G989_M_MACHINING_MODE_NORMAL is not available."); } }
        internal static string G989_M_MACHINING_MODE_NORMAL_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_M_MACHINING_MODE_NORMAL_VALUE is not available."); } }
        internal static string G989_P_DATA_TYPE_PART { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_DATA_TYPE_PART is not available."); } }
        internal static string G989_P_DATA_TYPE_PART_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_DATA_TYPE_PART_VALUE is not available."); } }
        internal static string G989_P_DATA_TYPE_TOOL { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_DATA_TYPE_TOOL is not available."); } }
        internal static string G989_P_DATA_TYPE_TOOL_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_DATA_TYPE_TOOL_VALUE is not available."); } }
        internal static string G989_P_GRAVING_TYPE_CUTTING { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_GRAVING_TYPE_CUTTING is not available."); } }
        internal static string G989_P_GRAVING_TYPE_CUTTING_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_GRAVING_TYPE_CUTTING_VALUE is not available."); } }
        internal static string G989_P_GRAVING_TYPE_NO_TRAVERSE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_GRAVING_TYPE_NO_TRAVERSE is not available."); } }
        internal static string G989_P_GRAVING_TYPE_NO_TRAVERSE_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_GRAVING_TYPE_NO_TRAVERSE_VALUE is not available."); } }
        internal static string G989_P_GRAVING_TYPE_PUNCHING { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_GRAVING_TYPE_PUNCHING is not available."); } }
        internal static string G989_P_GRAVING_TYPE_PUNCHING_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_P_GRAVING_TYPE_PUNCHING_VALUE is not available."); } }
        internal static string G989_Z_DIRECTION_DECREASING { get { throw new NotSupportedException("Packed text Parameters_Library.G989_Z_DIRECTION_DECREASING is not available."); } }
        internal static string G989_Z_DIRECTION_DECREASING_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_Z_DIRECTION_DECREASING_VALUE is not available."); } }
        internal static string G989_Z_DIRECTION_INCREASING { get { throw new NotSupportedException("Packed text Parameters_Library.G989_Z_DIRECTION_INCREASING is not available."); } }
        internal static string G989_Z_DIRECTION_INCREASING_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_Z_DIRECTION_INCREASING_VALUE is not available."); } }
        internal static string G989_Z_DIRECTION_NO { get { throw new NotSupportedException("Packed text Parameters_Library.G989_Z_DIRECTION_NO is not available."); } }
        internal static string G989_Z_DIRECTION_NO_VALUE { get { throw new NotSupportedException("Packed text Parameters_Library.G989_Z_DIRECTION_NO_VALUE is not available."); } }
    }
}
