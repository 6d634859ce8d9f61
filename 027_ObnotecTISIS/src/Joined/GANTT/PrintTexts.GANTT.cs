// The text readers, message box and helper names the print helper and the print
// dialogs call that stand nowhere: texts by key from LocalizationManager (048), as COMMON's readers do.
using System;
using System.Windows;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Printing;

namespace Obnotec.TISIS.Printing
{
    public static partial class PrintHelper
    {
        /// <summary>The part sheet labels of the print helper (the texts of <see cref="Strings.Resources"/>).</summary>
        internal static class Resources
        {
            public static string t_PartName { get { return Strings.Resources.t_PartName; } }
            public static string t_Revision { get { return Strings.Resources.t_Revision; } }
            public static string t_Machine { get { return Strings.Resources.t_Machine; } }
            public static string t_MachineSubType { get { return Strings.Resources.t_MachineSubType; } }
            public static string t_MachineName { get { return Strings.Resources.t_MachineName; } }
            public static string t_PartConfigurationDiameter { get { return Strings.Resources.t_PartConfigurationDiameter; } }
            public static string t_OrigAvgPartTime { get { return Strings.Resources.t_OrigAvgPartTime; } }
        }

        internal static class LocalizationResources
        {
            public static string Msg_CantPrintTimebar { get { return LocalizationManager.GetLocalizedString("Msg_CantPrintTimebar"); } }
        }

        /// <summary>Translation of a text that may already be a plain name (kept as is when no translation exists).</summary>
        internal static class TranslationHelper
        {
            public static string TranslateText(string _Text) { return LocalizationManager.GetLocalizedString(_Text, true); }
        }

        internal static class LocalizationMainForm
        {
            public static string GetTranslation(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        }

        internal static class NLS
        {
            public static string GetString(string _Key, bool _AllowNotTranslated) { return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated); }
        }

        /// <summary>The texts of the current culture, by resource key.</summary>
        internal sealed class StringLocalization
        {
            public static StringLocalization CurrentCulture { get; } = new StringLocalization();

            public string GetTranslationForResourceKey(string _Key) { return LocalizationManager.GetLocalizedString(_Key); }
        }

        /// <summary>Conversions of the machine's integer units.</summary>
        internal static class DigitsMath
        {
            /// <summary>Micrometre units (µm) to millimetres.</summary>
            public static double Mku2Mm(int _Value) { return _Value / 1000.0; }
        }

        /// <summary>Machine data constants (turret orientation kinds); their values are not in the code.</summary>
        internal static class DSConst
        {
            public static int VT_CIRCULAR { get { throw new NotSupportedException("DSConst.VT_CIRCULAR is not available."); } }
        }

        /// <summary>Sizes of a printed sheet (millimetres to document pixels); their values are not in the code.</summary>
        internal static class Data
        {
            internal static class Sheet
            {
                public static int MM_TO_PIXELS_MULTIPLIER { get { throw new NotSupportedException("Sheet.MM_TO_PIXELS_MULTIPLIER is not available."); } }
                public static int PIXELS_TO_DOCUMENT_PIXELS_INTEGER_MULTIPLIER { get { throw new NotSupportedException("Sheet.PIXELS_TO_DOCUMENT_PIXELS_INTEGER_MULTIPLIER is not available."); } }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.PrintPart
{
    /// <summary>The settings actions of the print dialog on its configuration.</summary>
    internal static class PrintConfigurationSettings
    {
        public static void ResetLogoSetting(PrintConfiguration _Configuration) { _Configuration.ResetLogo(); }
    }

    internal static class ImageMessageBox
    {
        public static void ShowError(string _Message)
        {
            MessageBox.Show(_Message, LocalizationManager.GetLocalizedString("Error", true), MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}

namespace Obnotec.TISIS.Controls.PrintSupport
{
    /// <summary>The support catalog print: the flow document the preview paginates.</summary>
    internal static class ArticleCatalogPrinting
    {
        public static System.Windows.Documents.FlowDocument Clone(Obnotec.TISIS.Document.ArticleCatalogDocument _Document, PrintSupportConfiguration _Configuration)
        {
            return PrintSupportHelper.CreateFlowDocumentForFile(_Document, _Configuration);
        }
    }

    internal static class GlobalText
    {
        public static string DateFormat { get { return LocalizationManager.GetLocalizedString("DateFormat"); } }
    }
}
