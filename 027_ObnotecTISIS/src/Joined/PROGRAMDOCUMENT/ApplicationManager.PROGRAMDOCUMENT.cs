// The rights check and the application context the program document's exports and ISO
// normalisation read (ProgramDocumentBase.NormalizeIsoCode.cs), and the texts of their messages.
using System.Windows;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Document
{
    /// <summary>Asks whether the user holds an application option (the rights stay in force).</summary>
    public static class ApplicationManager
    {
        public static bool IsUserAuthorized(ProgramApplicationContext _Context, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }

    /// <summary>The application context of the documents (<see cref="ProgramApplicationContext.Current"/>).</summary>
    public static class ApplicationContext
    {
        public static ProgramApplicationContext CurrentApplicationContext
        {
            get { return ProgramApplicationContext.Current; }
        }
    }

    public partial class ProgramApplicationContext
    {
        /// <summary>The main window of the application.</summary>
        public Window Window
        {
            get { return Application.Current != null ? Application.Current.MainWindow : null; }
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static partial class Messages
    {
        public static string str_MSGTXT_PermissionDeniedBuiltInFormulaNotAvailable { get { return LocalizationManager.GetLocalizedString("str_MSGTXT_PermissionDeniedBuiltInFormulaNotAvailable"); } }
        public static string str_MSGTXT_ProgramTypeISOAnalyzerExtension { get { return LocalizationManager.GetLocalizedString("str_MSGTXT_ProgramTypeISOAnalyzerExtension"); } }
        public static string str_MSGTXT_PermissionDeniedExportMovementInformation { get { return LocalizationManager.GetLocalizedString("str_MSGTXT_PermissionDeniedExportMovementInformation"); } }
        public static string str_MSGTXT_ProgramTypeMovementInformationExtension { get { return LocalizationManager.GetLocalizedString("str_MSGTXT_ProgramTypeMovementInformationExtension"); } }
        public static string PresetterFormulas { get { return LocalizationManager.GetLocalizedString("PresetterFormulas"); } }
        public static string CommandResultNoCodeInTheEditor { get { return LocalizationManager.GetLocalizedString("CommandResultNoCodeInTheEditor"); } }
        public static string str_MSGTXT_ProgramChangePathPattern { get { return LocalizationManager.GetLocalizedString("str_MSGTXT_ProgramChangePathPattern"); } }
    }
}
