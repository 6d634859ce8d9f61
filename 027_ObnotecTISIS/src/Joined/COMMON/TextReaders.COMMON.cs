// Thin forwarders for the program's text readers (many names, one job: the text of a key in the current
// language): a key given as text goes to LocalizationManager (048); a packed numeric id has no text here and
// throws NotSupportedException.
using System;
using System.Collections.Generic;
using Obnotec.TISIS.Localization;

namespace Obnotec
{
    internal static partial class Localization
    {
        public static string HID_STR_ASSISTANT_BOTTOM_VALUE_FOR_THREAD { get { return LocalizationManager.GetLocalizedString("HID_STR_ASSISTANT_BOTTOM_VALUE_FOR_THREAD"); } }
        public static string HID_STR_ASSISTANT_EXTERNAL_HELICOIDAL_MILLING { get { return LocalizationManager.GetLocalizedString("HID_STR_ASSISTANT_EXTERNAL_HELICOIDAL_MILLING"); } }
        public static string HID_STR_ASSISTANT_FACE_VALUE_FOR_THREAD { get { return LocalizationManager.GetLocalizedString("HID_STR_ASSISTANT_FACE_VALUE_FOR_THREAD"); } }
        public static string HID_STR_ASSISTANT_MACHINING_MODE { get { return LocalizationManager.GetLocalizedString("HID_STR_ASSISTANT_MACHINING_MODE"); } }
        public static string HID_STR_ASSISTANT_NEGATIVE_SENSE { get { return LocalizationManager.GetLocalizedString("HID_STR_ASSISTANT_NEGATIVE_SENSE"); } }
        public static string HID_STR_ASSISTANT_POSITIVE_SENSE { get { return LocalizationManager.GetLocalizedString("HID_STR_ASSISTANT_POSITIVE_SENSE"); } }
        public static string HID_STR_ASSISTANT_PRINT_COMMENT_ONLY { get { return LocalizationManager.GetLocalizedString("HID_STR_ASSISTANT_PRINT_COMMENT_ONLY"); } }
        public static string HID_STR_PRINT { get { return LocalizationManager.GetLocalizedString("HID_STR_PRINT"); } }
        public static string HID_STR_SENSE_OF_WORK { get { return LocalizationManager.GetLocalizedString("HID_STR_SENSE_OF_WORK"); } }
        internal static partial class Resources
        {
            public static string G966_ParameterValueBothText { get { return LocalizationManager.GetLocalizedString("G966_ParameterValueBothText"); } }
            public static string G966_ParameterValueExternalText { get { return LocalizationManager.GetLocalizedString("G966_ParameterValueExternalText"); } }
            public static string G966_ParameterValueFinishPassesText { get { return LocalizationManager.GetLocalizedString("G966_ParameterValueFinishPassesText"); } }
            public static string OperatorPage_Active { get { return LocalizationManager.GetLocalizedString("OperatorPage_Active"); } }
        }
    }
}

namespace Obnotec.ISIS.Localization
{
    internal static partial class Assistants
    {
        public static string STRINGS_ASSISTANT_PARAM_EJECTTYPE_BACK { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_EJECTTYPE_BACK"); } }
        public static string STRINGS_ASSISTANT_PARAM_EJECTTYPE_NONE { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_EJECTTYPE_NONE"); } }
        public static string STRINGS_ASSISTANT_PARAM_EJECTTYPE_PULLDOWN { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_EJECTTYPE_PULLDOWN"); } }
        public static string STRINGS_ASSISTANT_PARAM_KEEP_OPEN_COLLET_NOT_RELEASE { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_KEEP_OPEN_COLLET_NOT_RELEASE"); } }
        public static string STRINGS_ASSISTANT_PARAM_KEEP_OPEN_COLLET_RELEASE_CAUTIOUSLY { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_KEEP_OPEN_COLLET_RELEASE_CAUTIOUSLY"); } }
        public static string STRINGS_ASSISTANT_PARAM_SPINDLE_STOP_SIDE_COUNTER { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_SPINDLE_STOP_SIDE_COUNTER"); } }
        public static string STRINGS_ASSISTANT_PARAM_SPINDLE_STOP_SIDE_MASTER { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_SPINDLE_STOP_SIDE_MASTER"); } }
        public static string STRINGS_ASSISTANT_PARAM_WAY_OF_STOP_C_AXIS { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_WAY_OF_STOP_C_AXIS"); } }
        public static string STRINGS_ASSISTANT_PARAM_WAY_OF_STOP_ORIENTATION { get { return LocalizationManager.GetLocalizedString("STRINGS_ASSISTANT_PARAM_WAY_OF_STOP_ORIENTATION"); } }
    }
}

namespace Obnotec.TISIS
{
    internal static partial class LanguageResources
    {
        public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
    internal static partial class LanguageService
    {
        public static event EventHandler<EventArgs> LanguageChanged { add { LocalizationManager.LanguageChanged += value; } remove { LocalizationManager.LanguageChanged -= value; } }
        internal static partial class Resources
        {
            public static string G954_ArretBroche { get { return LocalizationManager.GetLocalizedString("G954_ArretBroche"); } }
            public static string G954_D1 { get { return LocalizationManager.GetLocalizedString("G954_D1"); } }
            public static string G954_D3 { get { return LocalizationManager.GetLocalizedString("G954_D3"); } }
            public static string G954_toolR1 { get { return LocalizationManager.GetLocalizedString("G954_toolR1"); } }
            public static string G954_workpiece { get { return LocalizationManager.GetLocalizedString("G954_workpiece"); } }
        }
    }
    internal partial class Local
    {
        public static string G945NV { get { return LocalizationManager.GetLocalizedString("G945NV"); } }
        public static string G945a { get { return LocalizationManager.GetLocalizedString("G945a"); } }
        public static string G945l { get { return LocalizationManager.GetLocalizedString("G945l"); } }
        public static string G945l0 { get { return LocalizationManager.GetLocalizedString("G945l0"); } }
        public static string G987q { get { return LocalizationManager.GetLocalizedString("G987q"); } }
        public static string G987s { get { return LocalizationManager.GetLocalizedString("G987s"); } }
        public static string G987t { get { return LocalizationManager.GetLocalizedString("G987t"); } }
        public static string G987tf { get { return LocalizationManager.GetLocalizedString("G987tf"); } }
        public static string GetValue(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        // Local.Instance is used as a value (Local _Local = Local.Instance) and its readers are called on it.
        private static readonly Local m_Instance = new Local();
        public static Local Instance { get { return m_Instance; } }
        public string GetLocal(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public string GetLocalizedTextEx(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public string GetLocalizedTextEx(Enum _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key.ToString(), _AllowNotTranslated); }
        internal static partial class Language
        {
            internal static partial class MessageBox
            {
                public static string Show(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
            }
            internal static partial class Resources
            {
                public static string Message(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
            }
        }
    }
    internal static partial class LocalizationHelper
    {
        public static string GetLocalizedText(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public static string GetString(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        public static string GetText(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        public static string STR(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
        public static string Translate(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        internal static partial class LocalazationTag
        {
            public static string SrParamG945ValueBotLocalized { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueBotLocalized"); } }
            public static string SrParamG945ValueBotText { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueBotText"); } }
            public static string SrParamG945ValueCleaningAroundLocalized { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueCleaningAroundLocalized"); } }
            public static string SrParamG945ValueCleaningAroundText { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueCleaningAroundText"); } }
            public static string SrParamG945ValueCleaningLocalized { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueCleaningLocalized"); } }
            public static string SrParamG945ValueCleaningParoiLocalized { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueCleaningParoiLocalized"); } }
            public static string SrParamG945ValueCleaningParoiText { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueCleaningParoiText"); } }
            public static string SrParamG945ValueCleaningText { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueCleaningText"); } }
            public static string SrParamG945ValueNLocalized { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueNLocalized"); } }
            public static string SrParamG945ValueNText { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueNText"); } }
            public static string SrParamG945ValueOLocalized { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueOLocalized"); } }
            public static string SrParamG945ValueOText { get { return LocalizationManager.GetLocalizedString("SrParamG945ValueOText"); } }
            public static string SrParamG945aText { get { return LocalizationManager.GetLocalizedString("SrParamG945aText"); } }
            public static string SrParamG945lText { get { return LocalizationManager.GetLocalizedString("SrParamG945lText"); } }
        }
    }
    internal static partial class LocalizationKeys
    {
        public static string CapitalA_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalA_TISISRes_000_0034 is not available."); } }
        public static string CapitalA_TISISRes_000_0064 { get { throw new NotSupportedException("Packed text CapitalA_TISISRes_000_0064 is not available."); } }
        public static string CapitalB_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalB_TISISRes_000_0034 is not available."); } }
        public static string CapitalB_TISISRes_000_0065 { get { throw new NotSupportedException("Packed text CapitalB_TISISRes_000_0065 is not available."); } }
        public static string CapitalC_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalC_TISISRes_000_0034 is not available."); } }
        public static string CapitalC_TISISRes_000_0066 { get { throw new NotSupportedException("Packed text CapitalC_TISISRes_000_0066 is not available."); } }
        public static string CapitalD_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalD_TISISRes_000_0034 is not available."); } }
        public static string CapitalD_TISISRes_000_0067 { get { throw new NotSupportedException("Packed text CapitalD_TISISRes_000_0067 is not available."); } }
        public static string CapitalE_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalE_TISISRes_000_0034 is not available."); } }
        public static string CapitalE_TISISRes_000_0068 { get { throw new NotSupportedException("Packed text CapitalE_TISISRes_000_0068 is not available."); } }
        public static string CapitalF_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalF_TISISRes_000_0034 is not available."); } }
        public static string CapitalF_TISISRes_000_0069 { get { throw new NotSupportedException("Packed text CapitalF_TISISRes_000_0069 is not available."); } }
        public static string CapitalG_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalG_TISISRes_000_0034 is not available."); } }
        public static string CapitalG_TISISRes_000_0070 { get { throw new NotSupportedException("Packed text CapitalG_TISISRes_000_0070 is not available."); } }
        public static string CapitalH_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalH_TISISRes_000_0034 is not available."); } }
        public static string CapitalH_TISISRes_000_0071 { get { throw new NotSupportedException("Packed text CapitalH_TISISRes_000_0071 is not available."); } }
        public static string CapitalI_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalI_TISISRes_000_0034 is not available."); } }
        public static string CapitalI_TISISRes_000_0072 { get { throw new NotSupportedException("Packed text CapitalI_TISISRes_000_0072 is not available."); } }
        public static string CapitalJ_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalJ_TISISRes_000_0034 is not available."); } }
        public static string CapitalJ_TISISRes_000_0073 { get { throw new NotSupportedException("Packed text CapitalJ_TISISRes_000_0073 is not available."); } }
        public static string CapitalK_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalK_TISISRes_000_0034 is not available."); } }
        public static string CapitalK_TISISRes_000_0074 { get { throw new NotSupportedException("Packed text CapitalK_TISISRes_000_0074 is not available."); } }
        public static string CapitalL_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalL_TISISRes_000_0034 is not available."); } }
        public static string CapitalL_TISISRes_000_0075 { get { throw new NotSupportedException("Packed text CapitalL_TISISRes_000_0075 is not available."); } }
        public static string CapitalM_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalM_TISISRes_000_0034 is not available."); } }
        public static string CapitalM_TISISRes_000_0076 { get { throw new NotSupportedException("Packed text CapitalM_TISISRes_000_0076 is not available."); } }
        public static string CapitalN_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalN_TISISRes_000_0034 is not available."); } }
        public static string CapitalN_TISISRes_000_0077 { get { throw new NotSupportedException("Packed text CapitalN_TISISRes_000_0077 is not available."); } }
        public static string CapitalO_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalO_TISISRes_000_0034 is not available."); } }
        public static string CapitalO_TISISRes_000_0078 { get { throw new NotSupportedException("Packed text CapitalO_TISISRes_000_0078 is not available."); } }
        public static string CapitalP_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalP_TISISRes_000_0034 is not available."); } }
        public static string CapitalP_TISISRes_000_0079 { get { throw new NotSupportedException("Packed text CapitalP_TISISRes_000_0079 is not available."); } }
        public static string CapitalQ_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalQ_TISISRes_000_0034 is not available."); } }
        public static string CapitalQ_TISISRes_000_0080 { get { throw new NotSupportedException("Packed text CapitalQ_TISISRes_000_0080 is not available."); } }
        public static string CapitalR_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalR_TISISRes_000_0034 is not available."); } }
        public static string CapitalR_TISISRes_000_0081 { get { throw new NotSupportedException("Packed text CapitalR_TISISRes_000_0081 is not available."); } }
        public static string CapitalS_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalS_TISISRes_000_0034 is not available."); } }
        public static string CapitalS_TISISRes_000_0082 { get { throw new NotSupportedException("Packed text CapitalS_TISISRes_000_0082 is not available."); } }
        public static string CapitalT_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalT_TISISRes_000_0034 is not available."); } }
        public static string CapitalT_TISISRes_000_0083 { get { throw new NotSupportedException("Packed text CapitalT_TISISRes_000_0083 is not available."); } }
        public static string CapitalU_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalU_TISISRes_000_0034 is not available."); } }
        public static string CapitalU_TISISRes_000_0084 { get { throw new NotSupportedException("Packed text CapitalU_TISISRes_000_0084 is not available."); } }
        public static string CapitalV_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalV_TISISRes_000_0034 is not available."); } }
        public static string CapitalV_TISISRes_000_0085 { get { throw new NotSupportedException("Packed text CapitalV_TISISRes_000_0085 is not available."); } }
        public static string CapitalW_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalW_TISISRes_000_0034 is not available."); } }
        public static string CapitalW_TISISRes_000_0086 { get { throw new NotSupportedException("Packed text CapitalW_TISISRes_000_0086 is not available."); } }
        public static string CapitalX_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalX_TISISRes_000_0034 is not available."); } }
        public static string CapitalX_TISISRes_000_0087 { get { throw new NotSupportedException("Packed text CapitalX_TISISRes_000_0087 is not available."); } }
        public static string CapitalY_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalY_TISISRes_000_0034 is not available."); } }
        public static string CapitalY_TISISRes_000_0088 { get { throw new NotSupportedException("Packed text CapitalY_TISISRes_000_0088 is not available."); } }
        public static string CapitalZ_TISISRes_000_0034 { get { throw new NotSupportedException("Packed text CapitalZ_TISISRes_000_0034 is not available."); } }
        public static string CapitalZ_TISISRes_000_0089 { get { throw new NotSupportedException("Packed text CapitalZ_TISISRes_000_0089 is not available."); } }
        public static string ChangesInProgramChannelsAreNotSavedYouMustInvalidateTheFirstTimeLockedMachine { get { return LocalizationManager.GetLocalizedString("ChangesInProgramChannelsAreNotSavedYouMustInvalidateTheFirstTimeLockedMachine"); } }
        public static string ChangesInProgramChannelsAreNotSavedYouMustPerformFromFirstIFA { get { return LocalizationManager.GetLocalizedString("ChangesInProgramChannelsAreNotSavedYouMustPerformFromFirstIFA"); } }
        public static string IncompatibleArticlesException_Code { get { return LocalizationManager.GetLocalizedString("IncompatibleArticlesException_Code"); } }
        public static string IncompatibleArticlesException_Function { get { return LocalizationManager.GetLocalizedString("IncompatibleArticlesException_Function"); } }
        public static string IncompatibleArticlesException_Key { get { return LocalizationManager.GetLocalizedString("IncompatibleArticlesException_Key"); } }
        public static string LtxtError { get { return LocalizationManager.GetLocalizedString("LtxtError"); } }
        public static string LtxtQuestion { get { return LocalizationManager.GetLocalizedString("LtxtQuestion"); } }
        public static string LtxtSave { get { return LocalizationManager.GetLocalizedString("LtxtSave"); } }
        public static string MsgFileCouldNotBeSavedmsg { get { return LocalizationManager.GetLocalizedString("MsgFileCouldNotBeSavedmsg"); } }
        public static string MsgFileTooBigToSendSaveAsRealFile { get { return LocalizationManager.GetLocalizedString("MsgFileTooBigToSendSaveAsRealFile"); } }
        public static string MsgFileWasModifiedPleaseSaveItPriorTransferingIt { get { return LocalizationManager.GetLocalizedString("MsgFileWasModifiedPleaseSaveItPriorTransferingIt"); } }
        public static string MsgFileWillBeConverted { get { return LocalizationManager.GetLocalizedString("MsgFileWillBeConverted"); } }
        public static string MsgFilecouldNotBeOpened { get { return LocalizationManager.GetLocalizedString("MsgFilecouldNotBeOpened"); } }
        public static string MsgFilterAllFormats { get { return LocalizationManager.GetLocalizedString("MsgFilterAllFormats"); } }
        public static string MsgThisArticleIsNotCompatibleWithTheSelectedMachined { get { return LocalizationManager.GetLocalizedString("MsgThisArticleIsNotCompatibleWithTheSelectedMachined"); } }
        public static string SaveFileDialogFilterProgram { get { return LocalizationManager.GetLocalizedString("SaveFileDialogFilterProgram"); } }
        public static string Space_TISISRes_000_0006 { get { throw new NotSupportedException("Packed text Space_TISISRes_000_0006 is not available."); } }
        public static string Space_TISISRes_000_0032 { get { throw new NotSupportedException("Packed text Space_TISISRes_000_0032 is not available."); } }
    }
    internal static partial class LocalizedResources
    {
        public static string GetString(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
        internal static partial class Recourses
        {
            public static string G908_Prog_G908TransformacionCode69256 { get { throw new NotSupportedException("Packed text G908_Prog_G908TransformacionCode69256 is not available."); } }
            public static string G908_Prog_G908TransformacionCode69303 { get { throw new NotSupportedException("Packed text G908_Prog_G908TransformacionCode69303 is not available."); } }
            public static string ProgramingGUI_CoolantOff { get { return LocalizationManager.GetLocalizedString("ProgramingGUI_CoolantOff"); } }
            public static string ProgramingGUI_CoolantOn { get { return LocalizationManager.GetLocalizedString("ProgramingGUI_CoolantOn"); } }
        }
        internal static partial class StringIDType
        {
            public static string Text { get { return LocalizationManager.GetLocalizedString("Text"); } }
        }
    }
    internal static partial class Localizer
    {
        public static event EventHandler<EventArgs> LanguageChanged { add { LocalizationManager.LanguageChanged += value; } remove { LocalizationManager.LanguageChanged -= value; } }
        public static string GetLocalizedString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public static string GetString(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        public static string GetString(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
        public static string GetText(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        public static string Str(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        public static string Translate(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
    }
    internal static partial class PartsConceptionWording
    {
        public static string ParameterCode_LobeFunction_CorrecteurHexaLoboYUsinageArrondiSection { get { return LocalizationManager.GetLocalizedString("ParameterCode_LobeFunction_CorrecteurHexaLoboYUsinageArrondiSection"); } }
        public static string ParameterCode_LobeFunction_HexaLobeNumber { get { return LocalizationManager.GetLocalizedString("ParameterCode_LobeFunction_HexaLobeNumber"); } }
        public static string ParameterCode_LobeFunction_IndexAllowanceForTangentialWorkingWithRadialStrokes { get { return LocalizationManager.GetLocalizedString("ParameterCode_LobeFunction_IndexAllowanceForTangentialWorkingWithRadialStrokes"); } }
        public static string ParameterCode_LobeFunction_StockOnTheOutsideEndsForWorkingWithTwoRadialStrokes { get { return LocalizationManager.GetLocalizedString("ParameterCode_LobeFunction_StockOnTheOutsideEndsForWorkingWithTwoRadialStrokes"); } }
        public static string ParameterCode_LobeFunction_StockOnTheOutsideSidesForWorkingWithTwoRadialStrokes { get { return LocalizationManager.GetLocalizedString("ParameterCode_LobeFunction_StockOnTheOutsideSidesForWorkingWithTwoRadialStrokes"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerCycle { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerCycle"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerStroke { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_AdaptIndexPerStroke"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_HexaLobe1 { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_HexaLobe1"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_HexaLobe2 { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_HexaLobe2"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_HexaLobe3 { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_HexaLobe3"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_HexaLobe4 { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_HexaLobe4"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_HexaLobe5 { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_HexaLobe5"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_HexaLobe6 { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_HexaLobe6"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_IndexRollingSpeedFactor { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_IndexRollingSpeedFactor"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_MachiningModeSectionRounding { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_MachiningModeSectionRounding"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_MaterialRemovingFactor { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_MaterialRemovingFactor"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_OffsetAxialCorrection { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_OffsetAxialCorrection"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_OffsetCorrection { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_OffsetCorrection"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_OffsetRadialCorrection { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_OffsetRadialCorrection"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_Radial { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_Radial"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_Radial_V { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_Radial_V"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_SectionRounding { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_SectionRounding"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_StartAngleNodulateRelativeToTheZero { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_StartAngleNodulateRelativeToTheZero"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_SynchroRollingSpindle1 { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_SynchroRollingSpindle1"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_Tangential_V { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_Tangential_V"); } }
        public static string ParameterValueCode_HexaLobeMillingFunction_Uneven { get { return LocalizationManager.GetLocalizedString("ParameterValueCode_HexaLobeMillingFunction_Uneven"); } }
        public static string ParameterValueWording_HexaLobeMillingFunction_Radial { get { return LocalizationManager.GetLocalizedString("ParameterValueWording_HexaLobeMillingFunction_Radial"); } }
        public static string ParameterValueWording_HexaLobeMillingFunction_Tangential { get { return LocalizationManager.GetLocalizedString("ParameterValueWording_HexaLobeMillingFunction_Tangential"); } }
    }
    internal static partial class Strings
    {
        public static string AdaptateMainViewModel_DPInfoPackage { get { return LocalizationManager.GetLocalizedString("AdaptateMainViewModel_DPInfoPackage"); } }
        public static string AdaptateMainViewModel_DPName { get { return LocalizationManager.GetLocalizedString("AdaptateMainViewModel_DPName"); } }
        public static string AdaptateMainViewModel_DPPackage { get { return LocalizationManager.GetLocalizedString("AdaptateMainViewModel_DPPackage"); } }
        public static string AddNewArticlePackage_DPListPackages { get { return LocalizationManager.GetLocalizedString("AddNewArticlePackage_DPListPackages"); } }
        public static string AddNewArticlePackage_DPPackages { get { return LocalizationManager.GetLocalizedString("AddNewArticlePackage_DPPackages"); } }
        public static string AddNewArticlePackagesControl_TxtAlertInstallPackage { get { return LocalizationManager.GetLocalizedString("AddNewArticlePackagesControl_TxtAlertInstallPackage"); } }
        public static string AddNewArticlePackagesControl_TxtFileNotLoaded { get { return LocalizationManager.GetLocalizedString("AddNewArticlePackagesControl_TxtFileNotLoaded"); } }
        public static string DISCLAIMER_Message_ForOTM_Version_01 { get { return LocalizationManager.GetLocalizedString("DISCLAIMER_Message_ForOTM_Version_01"); } }
        public static string DISCLAIMER_Message_ForOTM_Version_02 { get { return LocalizationManager.GetLocalizedString("DISCLAIMER_Message_ForOTM_Version_02"); } }
        public static string File_AquariusCatalog_Filter { get { return LocalizationManager.GetLocalizedString("File_AquariusCatalog_Filter"); } }
        public static string File_Filter_AllObnotecProgram { get { return LocalizationManager.GetLocalizedString("File_Filter_AllObnotecProgram"); } }
        public static string File_SmoothieCatalog_Filter { get { return LocalizationManager.GetLocalizedString("File_SmoothieCatalog_Filter"); } }
        public static string G972_KERF_LEFT_SIDE { get { return LocalizationManager.GetLocalizedString("G972_KERF_LEFT_SIDE"); } }
        public static string G972_KERF_RIGHT_SIDE { get { return LocalizationManager.GetLocalizedString("G972_KERF_RIGHT_SIDE"); } }
        public static string IconView_PilotHome { get { return LocalizationManager.GetLocalizedString("IconView_PilotHome"); } }
        public static string MachineToolCatalogReplaceCondition { get { return LocalizationManager.GetLocalizedString("MachineToolCatalogReplaceCondition"); } }
        public static string PilotHomeView_DisplayName { get { return LocalizationManager.GetLocalizedString("PilotHomeView_DisplayName"); } }
        public static string RF12ArabicType_LocalizedValue { get { return LocalizationManager.GetLocalizedString("RF12ArabicType_LocalizedValue"); } }
        public static string RF12MasterTapSystemType_LocalizedValue { get { return LocalizationManager.GetLocalizedString("RF12MasterTapSystemType_LocalizedValue"); } }
        public static string RF12OtherType_LocalizedValue { get { return LocalizationManager.GetLocalizedString("RF12OtherType_LocalizedValue"); } }
        public static string RF12Simple2FeedersType_LocalizedValue { get { return LocalizationManager.GetLocalizedString("RF12Simple2FeedersType_LocalizedValue"); } }
        public static string RF12SimpleType_LocalizedValue { get { return LocalizationManager.GetLocalizedString("RF12SimpleType_LocalizedValue"); } }
        public static string S_ACTIVATION_PROGRAM_FAILURE { get { return LocalizationManager.GetLocalizedString("S_ACTIVATION_PROGRAM_FAILURE"); } }
        public static string S_PRINTING_NOT_SUPPORTED { get { return LocalizationManager.GetLocalizedString("S_PRINTING_NOT_SUPPORTED"); } }
        public static string SourceLogger { get { return LocalizationManager.GetLocalizedString("SourceLogger"); } }
        public static string SupportFolder_name { get { return LocalizationManager.GetLocalizedString("SupportFolder_name"); } }
        public static string SupportsSettingsFile_name { get { return LocalizationManager.GetLocalizedString("SupportsSettingsFile_name"); } }
        public static string SwissDT13_ExtratorDelanteroInferior { get { return LocalizationManager.GetLocalizedString("SwissDT13_ExtratorDelanteroInferior"); } }
        public static string SwissDT13_ExtratorDoble { get { return LocalizationManager.GetLocalizedString("SwissDT13_ExtratorDoble"); } }
        public static string SwissDT13_ExtratorMango { get { return LocalizationManager.GetLocalizedString("SwissDT13_ExtratorMango"); } }
        public static string SwissDT13_TornReducidoConRotacion { get { return LocalizationManager.GetLocalizedString("SwissDT13_TornReducidoConRotacion"); } }
        public static string SwissDT13_TornReducidoEspiralCentral { get { return LocalizationManager.GetLocalizedString("SwissDT13_TornReducidoEspiralCentral"); } }
        public static string SwissDT13_TornReducidoEspiralCentralRotacion { get { return LocalizationManager.GetLocalizedString("SwissDT13_TornReducidoEspiralCentralRotacion"); } }
        public static string SwissDT13_TornReducidoEspiralTubo { get { return LocalizationManager.GetLocalizedString("SwissDT13_TornReducidoEspiralTubo"); } }
        public static string SwissDT13_TorneandoCentral { get { return LocalizationManager.GetLocalizedString("SwissDT13_TorneandoCentral"); } }
        public static string ToolArticleAllEqualReplaceCondition { get { return LocalizationManager.GetLocalizedString("ToolArticleAllEqualReplaceCondition"); } }
        public static string ToolArticleOnlyNumberEqualReplaceCondition { get { return LocalizationManager.GetLocalizedString("ToolArticleOnlyNumberEqualReplaceCondition"); } }
        public static string ToolCatalogNewArticleCopyArticle { get { return LocalizationManager.GetLocalizedString("ToolCatalogNewArticleCopyArticle"); } }
        public static string ToolCatalogNewArticleInheritToolsParameters { get { return LocalizationManager.GetLocalizedString("ToolCatalogNewArticleInheritToolsParameters"); } }
        public static string TransferProgram_Detail_MessageTransfertSuccessful { get { return LocalizationManager.GetLocalizedString("TransferProgram_Detail_MessageTransfertSuccessful"); } }
        public static string Translate_DocumentAvecErreur { get { return LocalizationManager.GetLocalizedString("Translate_DocumentAvecErreur"); } }
        public static string Tsk_extension { get { return LocalizationManager.GetLocalizedString("Tsk_extension"); } }
        public static string Tsk_name { get { return LocalizationManager.GetLocalizedString("Tsk_name"); } }
        public static string Value1_LocalizedValue { get { return LocalizationManager.GetLocalizedString("Value1_LocalizedValue"); } }
        public static string Value2_LocalizedValue { get { return LocalizationManager.GetLocalizedString("Value2_LocalizedValue"); } }
        public static string Value3_LocalizedValue { get { return LocalizationManager.GetLocalizedString("Value3_LocalizedValue"); } }
        public static string c268GuideBushTypeBG_LocalizedValue { get { return LocalizationManager.GetLocalizedString("c268GuideBushTypeBG_LocalizedValue"); } }
        public static string c268GuideBushTypeB_LocalizedValue { get { return LocalizationManager.GetLocalizedString("c268GuideBushTypeB_LocalizedValue"); } }
        public static string c268GuideBushTypeCG_LocalizedValue { get { return LocalizationManager.GetLocalizedString("c268GuideBushTypeCG_LocalizedValue"); } }
        public static string c268GuideBushTypeC_LocalizedValue { get { return LocalizationManager.GetLocalizedString("c268GuideBushTypeC_LocalizedValue"); } }
        public static string c268GuideBushTypeG_LocalizedValue { get { return LocalizationManager.GetLocalizedString("c268GuideBushTypeG_LocalizedValue"); } }
        public static string c268GuideBushTypeH_LocalizedValue { get { return LocalizationManager.GetLocalizedString("c268GuideBushTypeH_LocalizedValue"); } }
        public static string c268GuideBushTypeNone_LocalizedValue { get { return LocalizationManager.GetLocalizedString("c268GuideBushTypeNone_LocalizedValue"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_0 { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_0"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_A { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_A"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_B { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_B"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_C { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_C"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_D { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_D"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_E { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_E"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_F { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_F"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_G { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_G"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_H { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_H"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_I { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_I"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_J { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_J"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_K { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_K"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_L { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_L"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_M { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_M"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_N { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_N"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_O { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_O"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_P { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_P"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_Q { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_Q"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_R { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_R"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_S { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_S"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_T { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_T"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_U { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_U"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_V { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_V"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_W { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_W"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_X { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_X"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_Y { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_Y"); } }
        public static string c_AlphabeticalEngravingAssistant_Letter_Z { get { return LocalizationManager.GetLocalizedString("c_AlphabeticalEngravingAssistant_Letter_Z"); } }
        public static string zeroValue_LocalizedValue { get { return LocalizationManager.GetLocalizedString("zeroValue_LocalizedValue"); } }
        internal static partial class Resources
        {
            public static string t_Machine { get { return LocalizationManager.GetLocalizedString("t_Machine"); } }
            public static string t_MachineName { get { return LocalizationManager.GetLocalizedString("t_MachineName"); } }
            public static string t_MachineSubType { get { return LocalizationManager.GetLocalizedString("t_MachineSubType"); } }
            public static string t_OrigAvgPartTime { get { return LocalizationManager.GetLocalizedString("t_OrigAvgPartTime"); } }
            public static string t_PartConfigurationDiameter { get { return LocalizationManager.GetLocalizedString("t_PartConfigurationDiameter"); } }
            public static string t_PartName { get { return LocalizationManager.GetLocalizedString("t_PartName"); } }
            public static string t_Revision { get { return LocalizationManager.GetLocalizedString("t_Revision"); } }
        }
        internal static partial class ResourcesFactory
        {
            public static string GetString { get { return LocalizationManager.GetLocalizedString("GetString"); } }
        }
        internal static partial class ResourceManager
        {
            public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        }
        internal static partial class Tr
        {
            public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        }
    }
    internal static partial class TISISLocalization
    {
        public static string LibraryItem { get { return LocalizationManager.GetLocalizedString("LibraryItem"); } }
        public static string LibraryItemEO { get { return LocalizationManager.GetLocalizedString("LibraryItemEO"); } }
        internal static partial class NameResources
        {
            public static string ApplicationTitle { get { return LocalizationManager.GetLocalizedString("ApplicationTitle"); } }
        }
        internal static partial class Properties
        {
            public static string Resources01770 { get { throw new NotSupportedException("Packed text Resources01770 is not available."); } }
            public static string Resources01772 { get { throw new NotSupportedException("Packed text Resources01772 is not available."); } }
            public static string Resources01774 { get { throw new NotSupportedException("Packed text Resources01774 is not available."); } }
            public static string Resources01775 { get { throw new NotSupportedException("Packed text Resources01775 is not available."); } }
            public static string Resources01777 { get { throw new NotSupportedException("Packed text Resources01777 is not available."); } }
            public static string Resources01778 { get { throw new NotSupportedException("Packed text Resources01778 is not available."); } }
            public static string Resources01780 { get { throw new NotSupportedException("Packed text Resources01780 is not available."); } }
            public static string Resources01781 { get { throw new NotSupportedException("Packed text Resources01781 is not available."); } }
            public static string Resources01782 { get { throw new NotSupportedException("Packed text Resources01782 is not available."); } }
            public static string Resources01783 { get { throw new NotSupportedException("Packed text Resources01783 is not available."); } }
            public static string Resources01784 { get { throw new NotSupportedException("Packed text Resources01784 is not available."); } }
        }
    }
    internal static partial class TPMessages
    {
        public static string msgParam_21254 { get { throw new NotSupportedException("Packed text msgParam_21254 is not available."); } }
        public static string msgParam_21842 { get { throw new NotSupportedException("Packed text msgParam_21842 is not available."); } }
        public static string msgParam_21845 { get { throw new NotSupportedException("Packed text msgParam_21845 is not available."); } }
        public static string msgParam_21848 { get { throw new NotSupportedException("Packed text msgParam_21848 is not available."); } }
        public static string msgParam_23945 { get { throw new NotSupportedException("Packed text msgParam_23945 is not available."); } }
        public static string msgParam_45932 { get { throw new NotSupportedException("Packed text msgParam_45932 is not available."); } }
        public static string msgParam_45935 { get { throw new NotSupportedException("Packed text msgParam_45935 is not available."); } }
        public static string msgParam_45938 { get { throw new NotSupportedException("Packed text msgParam_45938 is not available."); } }
        public static string msgParam_45941 { get { throw new NotSupportedException("Packed text msgParam_45941 is not available."); } }
        public static string msgParam_45944 { get { throw new NotSupportedException("Packed text msgParam_45944 is not available."); } }
        public static string msgParam_45947 { get { throw new NotSupportedException("Packed text msgParam_45947 is not available."); } }
        public static string msgParam_45950 { get { throw new NotSupportedException("Packed text msgParam_45950 is not available."); } }
        public static string msgParam_47845 { get { throw new NotSupportedException("Packed text msgParam_47845 is not available."); } }
        public static string msgParam_49153 { get { throw new NotSupportedException("Packed text msgParam_49153 is not available."); } }
        public static string msgParam_64392 { get { throw new NotSupportedException("Packed text msgParam_64392 is not available."); } }
        public static string msgParam_68746 { get { throw new NotSupportedException("Packed text msgParam_68746 is not available."); } }
        public static string msgParam_68951 { get { throw new NotSupportedException("Packed text msgParam_68951 is not available."); } }
        public static string msgParam_69000 { get { throw new NotSupportedException("Packed text msgParam_69000 is not available."); } }
        public static string msgParam_69377 { get { throw new NotSupportedException("Packed text msgParam_69377 is not available."); } }
        public static string msgParam_70965 { get { throw new NotSupportedException("Packed text msgParam_70965 is not available."); } }
        public static string msgParam_71162 { get { throw new NotSupportedException("Packed text msgParam_71162 is not available."); } }
        public static string msgParam_71165 { get { throw new NotSupportedException("Packed text msgParam_71165 is not available."); } }
        public static string msgParam_71168 { get { throw new NotSupportedException("Packed text msgParam_71168 is not available."); } }
        public static string msgParam_71171 { get { throw new NotSupportedException("Packed text msgParam_71171 is not available."); } }
        public static string msgParam_71174 { get { throw new NotSupportedException("Packed text msgParam_71174 is not available."); } }
        public static string msgParam_71177 { get { throw new NotSupportedException("Packed text msgParam_71177 is not available."); } }
        public static string msgParam_71180 { get { throw new NotSupportedException("Packed text msgParam_71180 is not available."); } }
        public static string msgParam_71183 { get { throw new NotSupportedException("Packed text msgParam_71183 is not available."); } }
        public static string msgParam_71186 { get { throw new NotSupportedException("Packed text msgParam_71186 is not available."); } }
        public static string msgParam_71189 { get { throw new NotSupportedException("Packed text msgParam_71189 is not available."); } }
        public static string msgParam_71192 { get { throw new NotSupportedException("Packed text msgParam_71192 is not available."); } }
        public static string msgParam_71197 { get { throw new NotSupportedException("Packed text msgParam_71197 is not available."); } }
        public static string msgParam_71200 { get { throw new NotSupportedException("Packed text msgParam_71200 is not available."); } }
        public static string msgParam_71205 { get { throw new NotSupportedException("Packed text msgParam_71205 is not available."); } }
        public static string msgParam_71208 { get { throw new NotSupportedException("Packed text msgParam_71208 is not available."); } }
        public static string msgParam_71213 { get { throw new NotSupportedException("Packed text msgParam_71213 is not available."); } }
        public static string msgParam_71216 { get { throw new NotSupportedException("Packed text msgParam_71216 is not available."); } }
        public static string msgParam_71221 { get { throw new NotSupportedException("Packed text msgParam_71221 is not available."); } }
        public static string msgParam_71224 { get { throw new NotSupportedException("Packed text msgParam_71224 is not available."); } }
        public static string msgParam_71229 { get { throw new NotSupportedException("Packed text msgParam_71229 is not available."); } }
        public static string msgParam_71234 { get { throw new NotSupportedException("Packed text msgParam_71234 is not available."); } }
        public static string msgParam_71239 { get { throw new NotSupportedException("Packed text msgParam_71239 is not available."); } }
        public static string msgParam_71242 { get { throw new NotSupportedException("Packed text msgParam_71242 is not available."); } }
        public static string msgParam_71247 { get { throw new NotSupportedException("Packed text msgParam_71247 is not available."); } }
        public static string msgParam_71252 { get { throw new NotSupportedException("Packed text msgParam_71252 is not available."); } }
        public static string msgParam_71255 { get { throw new NotSupportedException("Packed text msgParam_71255 is not available."); } }
        public static string msgParam_71260 { get { throw new NotSupportedException("Packed text msgParam_71260 is not available."); } }
        public static string msgParam_71265 { get { throw new NotSupportedException("Packed text msgParam_71265 is not available."); } }
        public static string msgParam_71270 { get { throw new NotSupportedException("Packed text msgParam_71270 is not available."); } }
        public static string msgParam_71275 { get { throw new NotSupportedException("Packed text msgParam_71275 is not available."); } }
        public static string msgParam_71280 { get { throw new NotSupportedException("Packed text msgParam_71280 is not available."); } }
        public static string msgParam_71285 { get { throw new NotSupportedException("Packed text msgParam_71285 is not available."); } }
        public static string msgParam_71290 { get { throw new NotSupportedException("Packed text msgParam_71290 is not available."); } }
        public static string msgParam_71295 { get { throw new NotSupportedException("Packed text msgParam_71295 is not available."); } }
    }
    internal static partial class Texts
    {
        public static string Get(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
    internal static partial class TisisResources
    {
        public static string ArticleCatalogDeleteToolArticleWarningText { get { return LocalizationManager.GetLocalizedString("ArticleCatalogDeleteToolArticleWarningText"); } }
        public static string ArticleCatalogReinitialize { get { return LocalizationManager.GetLocalizedString("ArticleCatalogReinitialize"); } }
        public static string ArticleCatalogToolSupportsModelName { get { return LocalizationManager.GetLocalizedString("ArticleCatalogToolSupportsModelName"); } }
        public static string IsConfigDefFunctionElementId { get { return LocalizationManager.GetLocalizedString("IsConfigDefFunctionElementId"); } }
        public static string IsFeaturesPropertyId { get { return LocalizationManager.GetLocalizedString("IsFeaturesPropertyId"); } }
        public static string IsFunctionNamePropertyId { get { return LocalizationManager.GetLocalizedString("IsFunctionNamePropertyId"); } }
        public static string IsFunctionStatePropertyId { get { return LocalizationManager.GetLocalizedString("IsFunctionStatePropertyId"); } }
        public static string IsMachineFeaturesPropertyId { get { return LocalizationManager.GetLocalizedString("IsMachineFeaturesPropertyId"); } }
        public static string IsMachineSubtyeMPropertyId { get { return LocalizationManager.GetLocalizedString("IsMachineSubtyeMPropertyId"); } }
        public static string IsMachineTypePropertyId { get { return LocalizationManager.GetLocalizedString("IsMachineTypePropertyId"); } }
        public static string IsMainViewModelPropertyId { get { return LocalizationManager.GetLocalizedString("IsMainViewModelPropertyId"); } }
    }
    internal static partial class Translate
    {
        public static string Evaluate(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
        internal static partial class Base
        {
            public static string FUNCTIONALITY_NOT_AVAILABLE_MESSAGE { get { return LocalizationManager.GetLocalizedString("FUNCTIONALITY_NOT_AVAILABLE_MESSAGE"); } }
            public static string FUNCTIONALITY_NOT_AVAILABLE_TITLE { get { return LocalizationManager.GetLocalizedString("FUNCTIONALITY_NOT_AVAILABLE_TITLE"); } }
        }
    }
    internal static partial class TranslationTable
    {
        public static string Translate(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
    }
    internal static partial class Translator
    {
        public static string Translate(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
    }
}

namespace Obnotec.TISIS.Base.Properties
{
    internal static partial class Resources
    {
        public static string ValidationRuleErrorFileAlreadyExists { get { return LocalizationManager.GetLocalizedString("ValidationRuleErrorFileAlreadyExists"); } }
        public static string ValidationRuleErrorMaximumCount { get { return LocalizationManager.GetLocalizedString("ValidationRuleErrorMaximumCount"); } }
        public static string ValidationRuleErrorNoNumber { get { return LocalizationManager.GetLocalizedString("ValidationRuleErrorNoNumber"); } }
        public static string ValidationRuleErrorNoValidSign { get { return LocalizationManager.GetLocalizedString("ValidationRuleErrorNoValidSign"); } }
        public static string ValidationRuleErrorNoValue { get { return LocalizationManager.GetLocalizedString("ValidationRuleErrorNoValue"); } }
        public static string ValidationRuleErrorPrecision { get { return LocalizationManager.GetLocalizedString("ValidationRuleErrorPrecision"); } }
        public static string ValidationRuleErrorProgramNumberNoValid { get { return LocalizationManager.GetLocalizedString("ValidationRuleErrorProgramNumberNoValid"); } }
        public static string ValidationRuleMinValueMaxValueEmpty { get { return LocalizationManager.GetLocalizedString("ValidationRuleMinValueMaxValueEmpty"); } }
    }
}

namespace Obnotec.TISIS.Converters
{
    internal static partial class Localization
    {
        public static string GetValue(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal abstract partial class Localization : AssistantTextTables
    {
        public static string Localize(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public static string Translate(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        /// <summary>Indexes of the texts that describe a value (the callers cast them to int; the packed
        /// text table they index is not in the source, the numbers are the declaration order).</summary>
        internal enum INDEX_TO_TRANSLATE
        {
            G976_Standard,
            G976_R_Variable,
            G976_Milling_Opposition,
            G976_Milling_Concurrence
        }
        internal static partial class Ansi
        {
            internal static partial class G976_PP_Value
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G976_PP_Value"); }
            }
            internal static partial class G976_PP_Value_T
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G976_PP_Value_T"); }
            }
            internal static partial class G977_PP_Value
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G977_PP_Value"); }
            }
            internal static partial class G977_PP_Value_T
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G977_PP_Value_T"); }
            }
            internal static partial class G978_PP_Value
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G978_PP_Value"); }
            }
            internal static partial class G978_PP_Value_T
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G978_PP_Value_T"); }
            }
            internal static partial class G979_PP_Value
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G979_PP_Value"); }
            }
            internal static partial class G979_PP_Value_T
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G979_PP_Value_T"); }
            }
            internal static partial class G97A_PP_Value
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G97A_PP_Value"); }
            }
            internal static partial class G97A_PP_Value_T
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G97A_PP_Value_T"); }
            }
            internal static partial class G97_PP_Value
            {
                public static string L() { return LocalizationManager.GetLocalizedString("G97_PP_Value"); }
            }
        }
        internal static partial class Properties
        {
            internal static partial class AssistantLanguage
            {
                public static string DrxSensor_Name { get { return LocalizationManager.GetLocalizedString("DrxSensor_Name"); } }
                public static string G947_ActionType_Compensation { get { return LocalizationManager.GetLocalizedString("G947_ActionType_Compensation"); } }
                public static string G947_ActionType_Measurement { get { return LocalizationManager.GetLocalizedString("G947_ActionType_Measurement"); } }
                public static string G947_Sens_Negative { get { return LocalizationManager.GetLocalizedString("G947_Sens_Negative"); } }
                public static string G947_Sens_Positive { get { return LocalizationManager.GetLocalizedString("G947_Sens_Positive"); } }
            }
        }
        internal static partial class Resources
        {
            public static string UCG_Assistant_AddMotoBrakeLock { get { return LocalizationManager.GetLocalizedString("UCG_Assistant_AddMotoBrakeLock"); } }
            public static string UCG_Assistant_AddSpindleCrashChecking { get { return LocalizationManager.GetLocalizedString("UCG_Assistant_AddSpindleCrashChecking"); } }
            public static string UCG_Assistant_NegativeAxisMove { get { return LocalizationManager.GetLocalizedString("UCG_Assistant_NegativeAxisMove"); } }
            public static string UCG_Assistant_PositiveAxisMove { get { return LocalizationManager.GetLocalizedString("UCG_Assistant_PositiveAxisMove"); } }
            public static string UCG_Assistant_StopAxisMove { get { return LocalizationManager.GetLocalizedString("UCG_Assistant_StopAxisMove"); } }
            public static string ValueOfTypeOfInterpolation_Chords { get { return LocalizationManager.GetLocalizedString("ValueOfTypeOfInterpolation_Chords"); } }
            public static string ValueOfTypeOfInterpolation_Tangential { get { return LocalizationManager.GetLocalizedString("ValueOfTypeOfInterpolation_Tangential"); } }
        }
        internal static partial class Settings
        {
            internal static partial class Resources
            {
                public static string activated { get { return LocalizationManager.GetLocalizedString("activated"); } }
                public static string deactivated { get { return LocalizationManager.GetLocalizedString("deactivated"); } }
                public static string negative_value { get { return LocalizationManager.GetLocalizedString("negative_value"); } }
                public static string positive_value { get { return LocalizationManager.GetLocalizedString("positive_value"); } }
            }
        }
        internal static partial class Texts
        {
            public static string GetText(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
            public static string getItem(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
        }
        internal static partial class Localizer
        {
            public static string GetString(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
        }
        internal static partial class ISO
        {
            public static string GettingParameterDescription(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static partial class CommandManager
    {
        public static string Linked_programs_are_read_and_write { get { return LocalizationManager.GetLocalizedString("Linked_programs_are_read_and_write"); } }
    }
    internal static partial class Global
    {
        public static string Synchronization_tool { get { return LocalizationManager.GetLocalizedString("Synchronization_tool"); } }
    }
    internal static partial class Helper
    {
        internal static partial class TranslationHelper
        {
            public static string Translate(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        }
        internal static partial class TranslationKeys
        {
            public static string DeleteLibraryStorageQuestion { get { return LocalizationManager.GetLocalizedString("DeleteLibraryStorageQuestion"); } }
        }
    }
    internal static partial class Instance
    {
        public static string GetLocalizedString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
    internal static partial class LanguageManager
    {
        public static string GetString(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
    }
    internal static partial class Lists
    {
        /// <summary>A localized list: entry i is the text of the key "<name>_<i>".</summary>
        public static LocalizedList G938_TwisterPlusAssistant_ModeParameterValuesDescriptions { get { return new LocalizedList("G938_TwisterPlusAssistant_ModeParameterValuesDescriptions"); } }

        internal sealed class LocalizedList
        {
            private readonly string m_Key;

            public LocalizedList(string _Key) { m_Key = _Key; }

            public string this[int _Index] { get { return LocalizationManager.GetLocalizedString(m_Key + "_" + _Index); } }
        }
    }
    internal static partial class Localization
    {
        public static string MboxMsg_RightDenied_Error { get { return LocalizationManager.GetLocalizedString("MboxMsg_RightDenied_Error"); } }
        public static string ResMachinePlant { get { return LocalizationManager.GetLocalizedString("ResMachinePlant"); } }
        public static string ResMachinePlantImage { get { return LocalizationManager.GetLocalizedString("ResMachinePlantImage"); } }
        public static string ResMachinePlantImageSelected { get { return LocalizationManager.GetLocalizedString("ResMachinePlantImageSelected"); } }
        public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        internal static partial class Instance
        {
            public static string GetTranslation(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
            public static string GetTranslation(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
        }
    }
    internal static partial class LocalizationExtensions
    {
        public static string GetLocalizedString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public static string GetLocalizedString(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
    }
    internal static partial class Localizer
    {
        public static string GetLocalizedString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        public static string GetString(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
    }
    internal static partial class Location
    {
        internal static partial class UI
        {
            public static string STR_MIXED_PALET_WITH_MEASURE_TO_ADJUST { get { return LocalizationManager.GetLocalizedString("STR_MIXED_PALET_WITH_MEASURE_TO_ADJUST"); } }
            public static string STR_NOT_ADJUSTABLE_GUIDE_BUSH { get { return LocalizationManager.GetLocalizedString("STR_NOT_ADJUSTABLE_GUIDE_BUSH"); } }
            public static string STR_TUBE_OF_RESINE { get { return LocalizationManager.GetLocalizedString("STR_TUBE_OF_RESINE"); } }
            public static string STR_WORK_AUXILIAR_GUIDE_BUSH { get { return LocalizationManager.GetLocalizedString("STR_WORK_AUXILIAR_GUIDE_BUSH"); } }
            public static string STR_WORK_GUIDE_BUSH { get { return LocalizationManager.GetLocalizedString("STR_WORK_GUIDE_BUSH"); } }
            public static string STR_WORK_PIECE { get { return LocalizationManager.GetLocalizedString("STR_WORK_PIECE"); } }
        }
    }
    internal static partial class Messages
    {
        internal static partial class Get
        {
            internal static partial class L12742Messages
            {
                public static string TISIS { get { return LocalizationManager.GetLocalizedString("TISIS"); } }
            }
            internal static partial class L12769Messages
            {
                public static string Images { get { return LocalizationManager.GetLocalizedString("Images"); } }
            }
            internal static partial class L7851Messages
            {
                public static string MainViewModel { get { return LocalizationManager.GetLocalizedString("MainViewModel"); } }
            }
        }
    }
    internal static partial class Mltple
    {
        internal static partial class Default
        {
            public static string Text { get { return LocalizationManager.GetLocalizedString("Text"); } }
        }
    }
    internal static partial class ResourceExtension
    {
        public static string GetResource(int _Id, bool _AllowNotTranslated) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
    }
    internal static partial class S8F43
    {
        internal static partial class Default
        {
            public static string Text { get { return LocalizationManager.GetLocalizedString("Text"); } }
        }
    }
    internal static partial class StringId
    {
        public static string GenericError { get { return LocalizationManager.GetLocalizedString("GenericError"); } }
        public static string GenericWarningTheTwoMachinesAreAnInternalModel { get { return LocalizationManager.GetLocalizedString("GenericWarningTheTwoMachinesAreAnInternalModel"); } }
    }
    internal static partial class TISIS_ISOAssistant
    {
        internal static partial class UCV
        {
            internal static partial class VIC_Z1002_GENERAL
            {
                public static string STR_OFF_1 { get { return LocalizationManager.GetLocalizedString("STR_OFF_1"); } }
                public static string STR_OFF_3_ { get { return LocalizationManager.GetLocalizedString("STR_OFF_3_"); } }
                public static string STR_ON_1_ { get { return LocalizationManager.GetLocalizedString("STR_ON_1_"); } }
                public static string STR_ON__5_ { get { return LocalizationManager.GetLocalizedString("STR_ON__5_"); } }
            }
        }
    }
    internal static partial class TISIS_Localization
    {
        public static string GetString(int _Id) { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
    }
    internal static partial class Text
    {
        public static string Resolve(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
    }
    internal static partial class TransferOnRemovableDriveLocalization
    {
        public static string PROPERTYLABELNAME { get { return LocalizationManager.GetLocalizedString("PROPERTYLABELNAME"); } }
        public static string PROPERTYPATHNAME { get { return LocalizationManager.GetLocalizedString("PROPERTYPATHNAME"); } }
    }
    internal static partial class Translate
    {
        public static string GetFormattedString(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
        public static string GetString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
    internal static partial class TranslationController
    {
        internal static partial class Instance
        {
            internal static partial class Translator
            {
                internal static partial class UI
                {
                    internal static partial class Content
                    {
                        public static string MessageBox_ArticlePackageImportFailed { get { return LocalizationManager.GetLocalizedString("MessageBox_ArticlePackageImportFailed"); } }
                        public static string MessageBox_AskToUpdatePackages { get { return LocalizationManager.GetLocalizedString("MessageBox_AskToUpdatePackages"); } }
                    }
                }
            }
        }
    }
    internal static partial class WarningNumbers
    {
        public static string GetKey(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
    }
}

namespace Obnotec.TISIS.Localization.Properties
{
    internal static partial class Resources
    {
        public static string All_FontFamilyArial { get { return LocalizationManager.GetLocalizedString("All_FontFamilyArial"); } }
        public static string All_FontFamilyCourier { get { return LocalizationManager.GetLocalizedString("All_FontFamilyCourier"); } }
        public static string All_NewLine { get { return LocalizationManager.GetLocalizedString("All_NewLine"); } }
    }
    internal static partial class TisisLanguageDictionary
    {
        public static string gGetWarningMessage(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
    }
}

namespace Obnotec.TISIS.Localization.Strings
{
    internal static partial class EstimatedRemainingTimeConverter_HourSuffix
    {
        public static string Replace(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
    }
    internal static partial class EstimatedRemainingTimeConverter_MinuteSuffix
    {
        public static string Replace(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
    }
    internal static partial class EstimatedRemainingTimeConverter_SecondSuffix
    {
        public static string Replace(string _Key, params object[] _Args) { return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args); }
    }
}

namespace Obnotec.TISIS.Package.Package
{
    internal static partial class Instance
    {
        public static string GetLocalizedString(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        // The session of the logged-in user and the tool/support image services read from the installed
        // support packages (MainViewModel.SupportImages, keyed by article id).
        public static UserSession UserSession { get { return UserSession.Current; } }

        internal static partial class TisisService
        {
            internal static partial class ToolManagerService
            {
                public static byte[] GetToolImageByToolId(int _ToolId) { return GetImage(_ToolId); }
            }
            internal static partial class ToolArticleManagerService
            {
                public static byte[] GetSupportImageById(int _ArticleId) { return GetImage(_ArticleId); }
            }

            private static byte[] GetImage(int _ArticleId)
            {
                byte[] l_Image;
                Dictionary<int, byte[]> l_Images = MainViewModel.SupportImages;
                return l_Images != null && l_Images.TryGetValue(_ArticleId, out l_Image) ? l_Image : null;
            }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal static partial class TextResources
    {
        public static string BlackSquare { get { return LocalizationManager.GetLocalizedString("BlackSquare"); } }
        public static string BlackSquareHelp { get { return LocalizationManager.GetLocalizedString("BlackSquareHelp"); } }
        public static string I { get { return LocalizationManager.GetLocalizedString("I"); } }
        public static string I2 { get { return LocalizationManager.GetLocalizedString("I2"); } }
        public static string I2Help { get { return LocalizationManager.GetLocalizedString("I2Help"); } }
        public static string I3 { get { return LocalizationManager.GetLocalizedString("I3"); } }
        public static string I3Help { get { return LocalizationManager.GetLocalizedString("I3Help"); } }
        public static string I4 { get { return LocalizationManager.GetLocalizedString("I4"); } }
        public static string I4Help { get { return LocalizationManager.GetLocalizedString("I4Help"); } }
        public static string I5 { get { return LocalizationManager.GetLocalizedString("I5"); } }
        public static string I5Help { get { return LocalizationManager.GetLocalizedString("I5Help"); } }
        public static string IHelp { get { return LocalizationManager.GetLocalizedString("IHelp"); } }
        public static string I_ { get { return LocalizationManager.GetLocalizedString("I_"); } }
        public static string I_Help { get { return LocalizationManager.GetLocalizedString("I_Help"); } }
        public static string LetterB { get { return LocalizationManager.GetLocalizedString("LetterB"); } }
        public static string LetterBHelp { get { return LocalizationManager.GetLocalizedString("LetterBHelp"); } }
        public static string LetterH { get { return LocalizationManager.GetLocalizedString("LetterH"); } }
        public static string LetterH2 { get { return LocalizationManager.GetLocalizedString("LetterH2"); } }
        public static string LetterH2Help { get { return LocalizationManager.GetLocalizedString("LetterH2Help"); } }
        public static string LetterH3 { get { return LocalizationManager.GetLocalizedString("LetterH3"); } }
        public static string LetterH3Help { get { return LocalizationManager.GetLocalizedString("LetterH3Help"); } }
        public static string LetterH4 { get { return LocalizationManager.GetLocalizedString("LetterH4"); } }
        public static string LetterH4Help { get { return LocalizationManager.GetLocalizedString("LetterH4Help"); } }
        public static string LetterHHelp { get { return LocalizationManager.GetLocalizedString("LetterHHelp"); } }
        public static string LetterH_ { get { return LocalizationManager.GetLocalizedString("LetterH_"); } }
        public static string LetterH_Help { get { return LocalizationManager.GetLocalizedString("LetterH_Help"); } }
        public static string LetterL { get { return LocalizationManager.GetLocalizedString("LetterL"); } }
        public static string LetterLHelp { get { return LocalizationManager.GetLocalizedString("LetterLHelp"); } }
        public static string LetterO { get { return LocalizationManager.GetLocalizedString("LetterO"); } }
        public static string LetterOHelp { get { return LocalizationManager.GetLocalizedString("LetterOHelp"); } }
        public static string LetterPI { get { return LocalizationManager.GetLocalizedString("LetterPI"); } }
        public static string LetterPIHelp { get { return LocalizationManager.GetLocalizedString("LetterPIHelp"); } }
        public static string LetterS { get { return LocalizationManager.GetLocalizedString("LetterS"); } }
        public static string LetterS2 { get { return LocalizationManager.GetLocalizedString("LetterS2"); } }
        public static string LetterS2Help { get { return LocalizationManager.GetLocalizedString("LetterS2Help"); } }
        public static string LetterS3 { get { return LocalizationManager.GetLocalizedString("LetterS3"); } }
        public static string LetterS3Help { get { return LocalizationManager.GetLocalizedString("LetterS3Help"); } }
        public static string LetterS4 { get { return LocalizationManager.GetLocalizedString("LetterS4"); } }
        public static string LetterS4Help { get { return LocalizationManager.GetLocalizedString("LetterS4Help"); } }
        public static string LetterS5 { get { return LocalizationManager.GetLocalizedString("LetterS5"); } }
        public static string LetterS5Help { get { return LocalizationManager.GetLocalizedString("LetterS5Help"); } }
        public static string LetterS6 { get { return LocalizationManager.GetLocalizedString("LetterS6"); } }
        public static string LetterS6Help { get { return LocalizationManager.GetLocalizedString("LetterS6Help"); } }
        public static string LetterS7 { get { return LocalizationManager.GetLocalizedString("LetterS7"); } }
        public static string LetterS7Help { get { return LocalizationManager.GetLocalizedString("LetterS7Help"); } }
        public static string LetterSHelp { get { return LocalizationManager.GetLocalizedString("LetterSHelp"); } }
        public static string LetterX { get { return LocalizationManager.GetLocalizedString("LetterX"); } }
        public static string LetterXHelp { get { return LocalizationManager.GetLocalizedString("LetterXHelp"); } }
        public static string LetterXX { get { return LocalizationManager.GetLocalizedString("LetterXX"); } }
        public static string LetterXXHelp { get { return LocalizationManager.GetLocalizedString("LetterXXHelp"); } }
        public static string LetterY { get { return LocalizationManager.GetLocalizedString("LetterY"); } }
        public static string LetterYHelp { get { return LocalizationManager.GetLocalizedString("LetterYHelp"); } }
        public static string LetterZ { get { return LocalizationManager.GetLocalizedString("LetterZ"); } }
        public static string LetterZHelp { get { return LocalizationManager.GetLocalizedString("LetterZHelp"); } }
    }
}
