// The user rights manager as the program names it (UserRightsManager = 044's TISIS.UserRights.Data manager;
// application options are checked by Obnotec.TISIS.Right.RightManager), TranslationManager (texts by key from
// LocalizationManager; hashed ids have no text here), and Constants (only values the callers spell out; the
// rest are not in the source and throw NotSupportedException).
global using UserRightsManager = global::TISIS.UserRights.Data.UserRightsManager;

using System;
using System.Collections.Generic;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    internal static class UserRightsManagerExtensions
    {
        public static bool HasRightForApplicationOption(this UserRightsManager _Manager, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        extension(UserRightsManager _Manager)
        {
            /// <summary>The users (GetUsers), as a list so that callers can count them.</summary>
            public IReadOnlyList<global::TISIS.UserRights.Data.Users.User> Users
            {
                get { return new List<global::TISIS.UserRights.Data.Users.User>(_Manager.GetUsers); }
            }

            public IEnumerable<global::TISIS.UserRights.Data.Roles.Role> Roles
            {
                get { return _Manager.GetRoles; }
            }

            public IEnumerable<global::TISIS.UserRights.Data.Groups.Group> Groups
            {
                get { return _Manager.GetGroups; }
            }
        }
    }

    internal sealed partial class TranslationManager
    {
        private static readonly TranslationManager s_Instance = new TranslationManager();

        public enum EnumTranslation
        {
            Ignore, YES, NO, X, B_Axis_Z, B_Axis_C, Aligned
        }

        public static TranslationManager GetInstance()
        {
            return s_Instance;
        }

        public string GetString(EnumTranslation _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key.ToString());
        }

        public static string Translate(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }

        public static class Instance
        {
            public static string Translate(string _Key)
            {
                return LocalizationManager.GetLocalizedString(_Key, true);
            }
        }
    }

    internal static partial class Constants
    {
        /// <summary>The path PathConfig.xml gives for the key (060 PathManager).</summary>
        public static string EnumConfigurationPathGetValue(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath _Path)
        {
            return Obnotec.TISIS.Common.PathConfiguration.PathManager.InstanceOf[_Path];
        }

        /// <summary>A packed constant (text id): no value here.</summary>
        public static string CreateConstant(int _Id)
        {
            throw NotInSource("CreateConstant(" + _Id + ")");
        }

        /// <summary>A packed layout constant of the calculation loading view: no value here.</summary>
        public static double VisibleMarginTwo
        {
            get { throw NotInSource("VisibleMarginTwo"); }
        }

        public const string CRLF = "\r\n";
        public const string MAIN_VIEW_MODEL_KEY = "MainViewModel";
        public const string I = "I";

        public static string GetConstant(int _Id)
        {
            throw new NotSupportedException("Packed constant " + _Id + " is not available.");
        }

        /// <summary>The licence cache's folder and file: where the ISO tracer's licence reader (053) reads the licence file the
        /// licence manager writes (the evaluation file is the folder followed by its name).</summary>
        public const string C_DIRECTORY_NAME_CACHE = @"%ALLUSERSPROFILE%\Obnotec\TISIS\";
        public const string C_CACHE_FILE_NAME_LICENSE = "TISIS.lic";
        public static string C_FILE_NAME_TISIS_FLEX { get { throw NotInSource("C_FILE_NAME_TISIS_FLEX"); } }
        public static string C_LITE_TISIS_PRODUCT_KEY { get { throw NotInSource("C_LITE_TISIS_PRODUCT_KEY"); } }
        public static string PART_EXTENSION { get { throw NotInSource("PART_EXTENSION"); } }
        public static string YES_OPTION { get { throw NotInSource("YES_OPTION"); } }
        public static string NO_OPTION { get { throw NotInSource("NO_OPTION"); } }
        public static string SOMETHING_WENT_WRONG { get { throw NotInSource("SOMETHING_WENT_WRONG"); } }
        public static string MAIN_MENU_SELECTED_COLOR_KEY { get { throw NotInSource("MAIN_MENU_SELECTED_COLOR_KEY"); } }
        public static string POGG_BLUE_BRUSH_KEY { get { throw NotInSource("POGG_BLUE_BRUSH_KEY"); } }
        public static string ToolArticleCollectionViewSource { get { throw NotInSource("ToolArticleCollectionViewSource"); } }
        public static string PrefixMainProgram { get { throw NotInSource("PrefixMainProgram"); } }
        public static string TranslationIDDocuments { get { throw NotInSource("TranslationIDDocuments"); } }
        public static string EventLogApplicationName { get { throw NotInSource("EventLogApplicationName"); } }
        /// <summary>Event log categories (cast to int by the callers; their numbers are not in the source:
        /// declaration order).</summary>
        public enum EventLogCategory
        {
            DocumentWrapper
        }
        public static string EventLogEventMachineBackEnd { get { throw NotInSource("EventLogEventMachineBackEnd"); } }

        public static Uri GetURIImage(string _ImageName)
        {
            throw NotInSource("GetURIImage");
        }

        private static NotSupportedException NotInSource(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.Globalization
{
    internal static class Localization
    {
        public static string EMERGENCY_MODE { get { return LocalizationManager.GetLocalizedString("EMERGENCY_MODE"); } }
        public static string REFERENCE_MODE { get { return LocalizationManager.GetLocalizedString("REFERENCE_MODE"); } }
        public static string MANUAL_MODE { get { return LocalizationManager.GetLocalizedString("MANUAL_MODE"); } }
        public static string HANDLE_MODE { get { return LocalizationManager.GetLocalizedString("HANDLE_MODE"); } }
        public static string JOG_DETAILED1 { get { return LocalizationManager.GetLocalizedString("JOG_DETAILED1"); } }
        public static string JOG_DETAILED2 { get { return LocalizationManager.GetLocalizedString("JOG_DETAILED2"); } }
        public static string JOG_DETAILED3 { get { return LocalizationManager.GetLocalizedString("JOG_DETAILED3"); } }
        public static string JOG_DETAILED4 { get { return LocalizationManager.GetLocalizedString("JOG_DETAILED4"); } }
        public static string InvalidValue { get { return LocalizationManager.GetLocalizedString("InvalidValue"); } }
        public static string AUTOEDIT_MODE { get { return LocalizationManager.GetLocalizedString("AUTOEDIT_MODE"); } }
    }
}
