using System.Windows;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>Asks the succession analysis of the graph (the view's full analysis handler).</summary>
        private void Analyze()
        {
            ReleaseAnalysisHandler();
        }

        /// <summary>Zooms the diagram so the whole graph fits the control.</summary>
        private void FitToWindow()
        {
            diagram.ZoomToFit();
        }
    }

    /// <summary>The graph's texts of a key (the localization of the current language).</summary>
    internal sealed class StringManager
    {
        private static readonly StringManager s_Instance = new StringManager();

        public static StringManager Instance => s_Instance;

        /// <summary>The text of a <see cref="StringId"/> entry (already the localized text).</summary>
        public string GetString2(string _Text)
        {
            return _Text;
        }
    }

    /// <summary>The start node's texts (<see cref="StringManager"/>).</summary>
    internal static class ResourceGetter
    {
        public static string GetString2(string _Text)
        {
            return StringManager.Instance.GetString2(_Text);
        }
    }

    /// <summary>The graph's translations: a text given as key, shown as is when not translated.</summary>
    internal static class TISITranslation
    {
        public static string TranslationGet(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key, true);
        }
    }

    /// <summary>Keys of the graph's message texts (each key is its own name).</summary>
    internal static class TranslationTags
    {
        internal const string MAILBOX_WARN = "MAILBOX_WARN";
    }

    /// <summary>The graph's check of a user right (<see cref="global::TISIS.UserRights.Data.UserRightsManager"/>).</summary>
    internal sealed class UserRightsHelper
    {
        private static readonly UserRightsHelper s_Instance = new UserRightsHelper();

        public static UserRightsHelper Instance => s_Instance;

        public bool HasRight(global::TISIS.UserRights.Data.Right.UserRightsEnum _Right)
        {
            return global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().IsRightAllowed(_Right);
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.MessageBoxCustom
{
    /// <summary>The graph's message box.</summary>
    internal static class MessageBoxCustom
    {
        public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Buttons, _Image);
        }
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static partial class StringId
    {
        public static string GenericStartNode { get { return LocalizationManager.GetLocalizedString("GenericStartNode"); } }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl
    {
        /// <summary>Builds the graph anew from the document's part (<see cref="Initialize"/>).</summary>
        private void CreateGraphEditor(Obnotec.TISIS.Document.ProgramDocumentBase _Document)
        {
            Initialize(_Document.PartFile, _Document);
        }
    }
}
