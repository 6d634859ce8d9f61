// Third set of text readers the program names: key tables (LocalResourceKeys, TisisLocalization.StringKeys: the
// key's own name), readers of a key in the current language (LocalizationManager, 048), and the packed string
// table (StringTableManager: ids only, no text here -> NotSupportedException).
using System;
using System.IO;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS
{
    internal static class LocalResourceKeys
    {
        public const string ERR_APP_LOAD = "ERR_APP_LOAD";

        internal static class GeneralWindow
        {
            public const string CAPTION_CHANGINGARTICLE = "CAPTION_CHANGINGARTICLE";
            public const string MESSAGE_COMPATIBLEMACHINETYPE = "MESSAGE_COMPATIBLEMACHINETYPE";
            public const string MESSAGE_INCOMPATIBLEMACHINETYPEARTICLE = "MESSAGE_INCOMPATIBLEMACHINETYPEARTICLE";
            public const string MESSAGE_INVALIDPROGRAMGROUPS = "MESSAGE_INVALIDPROGRAMGROUPS";
        }

        internal static class ImportsTPK
        {
            public const string MESSAGE_IMPORTTPK = "MESSAGE_IMPORTTPK";
            public const string MESSAGE_INVALIDFILE = "MESSAGE_INVALIDFILE";
            public const string MESSAGE_INVALIDSELECTION = "MESSAGE_INVALIDSELECTION";
            public const string MESSAGE_INVALIDXMLFILE = "MESSAGE_INVALIDXMLFILE";
        }

        internal static class MainWindow
        {
            public const string IMPORTTTFTXFILTER = "IMPORTTTFTXFILTER";
        }

        internal static class TranslateDocument
        {
            public const string FILTERTYPE = "FILTERTYPE";
        }
    }

    internal static class TisisLocalization
    {
        public static string COMPONENT_TOOLS_LIBELLE { get { return LocalizationManager.GetLocalizedString("COMPONENT_TOOLS_LIBELLE"); } }
        public static string ICON_TOOL { get { return LocalizationManager.GetLocalizedString("ICON_TOOL"); } }
        public static string ICON_TOOL_SELECTED { get { return LocalizationManager.GetLocalizedString("ICON_TOOL_SELECTED"); } }

        internal static class StringKeys
        {
            public const string STRING_FILE_TAB_TITLE_CHANGED = "STRING_FILE_TAB_TITLE_CHANGED";
        }
    }

    internal static class MiscResources
    {
        public static string Nominal_Value { get { return LocalizationManager.GetLocalizedString("Nominal_Value"); } }
        public static string VarCode { get { return LocalizationManager.GetLocalizedString("VarCode"); } }
        public static string VarDescription { get { return LocalizationManager.GetLocalizedString("VarDescription"); } }
        public static string VarType { get { return LocalizationManager.GetLocalizedString("VarType"); } }
    }

    internal static class PrintingResources
    {
        public static string EstimatedMachiningTimeFormat { get { return LocalizationManager.GetLocalizedString("EstimatedMachiningTimeFormat"); } }
        public static string MultilingualHeader { get { return LocalizationManager.GetLocalizedString("MultilingualHeader"); } }
        public static string Page { get { return LocalizationManager.GetLocalizedString("Page"); } }
    }

    /// <summary>
    /// Path helpers of the support management and the machine features: file names and the configuration folder
    /// as PathManager (060) resolves them.
    /// </summary>
    internal static class PathHelper
    {
        public static string ConfigFolderPath
        {
            get { return PathManager.InstanceOf[EnumConfigurationPath.USER_CONFIGURATION_FOLDER]; }
        }

        public static string GetSafeFilename(string _Path)
        {
            return Path.GetFileName(_Path);
        }

        /// <summary>
        /// The path written with the variable PathManager expands (%ApplicationData%, %LocalAppData%), so it stays
        /// valid for another user.
        /// </summary>
        public static string GetPathIdByPath(string _Path)
        {
            if (string.IsNullOrEmpty(_Path))
                return _Path;
            string l_LocalAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            string l_AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (!string.IsNullOrEmpty(l_LocalAppData) && _Path.StartsWith(l_LocalAppData, StringComparison.OrdinalIgnoreCase))
                return "%LocalAppData%" + _Path.Substring(l_LocalAppData.Length);
            if (!string.IsNullOrEmpty(l_AppData) && _Path.StartsWith(l_AppData, StringComparison.OrdinalIgnoreCase))
                return "%ApplicationData%" + _Path.Substring(l_AppData.Length);
            return _Path;
        }
    }
}

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        private static string Translate(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }
}

namespace Obnotec.TISIS.Views.Pilot.AlarmView
{
    internal static class Localization
    {
        public static string Translate(int _Id, bool _IsLite)
        {
            throw new NotSupportedException("Packed text " + _Id + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.Controls
{
    internal static class Languages
    {
        public static string Translate(string _Key, params object[] _Args)
        {
            return string.Format(LocalizationManager.GetLocalizedString(_Key, true), _Args);
        }

        internal enum StringTableContents
        {
            String_GeometryLimitCount,
            String_TooManyGeometries,
        }

        internal sealed class StringTableManager
        {
            private static readonly StringTableManager s_Instance = new StringTableManager();

            public static StringTableManager Instance { get { return s_Instance; } }

            public string GetString(StringTableContents _Id)
            {
                throw new NotSupportedException("String table entry " + _Id + " is not available.");
            }
        }
    }
}

namespace Obnotec.TISIS.Localization.Constants
{
    internal static class TextConstants
    {
        public static string SDF { get { return LocalizationManager.GetLocalizedString("SDF"); } }
        public static string SDF_IMAGE { get { return LocalizationManager.GetLocalizedString("SDF_IMAGE"); } }
    }
}

namespace Singletons
{
    internal static class Resource_txt
    {
        public static string CAN_DELETE { get { return LocalizationManager.GetLocalizedString("CAN_DELETE"); } }
        public static string CANT_DELETE { get { return LocalizationManager.GetLocalizedString("CANT_DELETE"); } }
        public static string CANT_DELETE_UNDEFINED { get { return LocalizationManager.GetLocalizedString("CANT_DELETE_UNDEFINED"); } }
        public static string CANT_DELETE_WRONG_PATH { get { return LocalizationManager.GetLocalizedString("CANT_DELETE_WRONG_PATH"); } }
    }
}
