using System.Collections.ObjectModel;
using ISOTextEditor;
using ISOTextEditor.Errors;
using Obnotec.TISIS.CommandManager;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>The edit dialog's message texts: a key given as text, shown as is when not translated.</summary>
    internal static class TranslationMessages
    {
        public static string TranslationKey(string _Key)
        {
            return LocalizationManager.GetLocalizedString(_Key, true);
        }
    }

    // The edit dialog's names for the part's tool catalogs and the program editor's errors.
    internal static class EditOperationCatalogNames
    {
        extension(ToolCatalog _Catalog)
        {
            /// <summary>The catalog's articles (<see cref="ToolCatalog.ToolArticles"/>).</summary>
            public ObservableTrackableCollection<ToolArticle> ListArticles => _Catalog.ToolArticles;
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The article's tools (<see cref="ToolArticle.Tools"/>).</summary>
            public ObservableTrackableCollection<Tool> ListTools => _Article.Tools;
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>The errors the validation of the program found (<see cref="ProgramEditor.Errors"/>).</summary>
            public ObservableCollection<ErrorBase> ValidationErrors => _Editor.Errors;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>The program editor's edit history: the command manager of the edited channel.</summary>
    public sealed class ProgramEditorHistory
    {
        private readonly ProgramEditor m_Editor;

        public ProgramEditorHistory(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
            EditorTextAreaHistory.Register(_Editor);
        }

        public Obnotec.TISIS.CommandManager.CommandManager CommandManager => m_Editor.Program?.CommandManager;
    }

    // The edit dialog's names for the program editor's history (its view model and script both
    // give the edited channel's command manager) and for the number of commands done.
    internal static class EditOperationHistoryNames
    {
        extension(ProgramEditor _Editor)
        {
            public ProgramEditorHistory ViewModel => new ProgramEditorHistory(_Editor);

            public ProgramEditorHistory Script => new ProgramEditorHistory(_Editor);
        }

        extension(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            /// <summary>The number of commands that can be undone (<see cref="Obnotec.TISIS.CommandManager.CommandManager.NoOfUndos"/>).</summary>
            public int CommandCount => _CommandManager.NoOfUndos;
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>The edit dialog's session: the project (current document) the edited operation belongs to.</summary>
    public sealed class EditSession
    {
        private readonly MainViewModel m_MainViewModel;

        public EditSession(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        public EditProject Project => new EditProject(m_MainViewModel);
    }

    /// <summary>The current document's machine and the trajectory viewer's drawing settings.</summary>
    public sealed partial class EditProject
    {
        private readonly MainViewModel m_MainViewModel;

        public EditProject(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        /// <summary>The machine of the current document (null: no document).</summary>
        public Obnotec.TISIS.Database.MachineBase Machine => m_MainViewModel.GetCurrentDocumentTisisOrDefault()?.Machine;

        /// <summary>The plot's drawing settings, from the trajectory viewer's settings.</summary>
        public ISOPlot2D.DrawingSettings DrawingSettings => m_MainViewModel.Settings.Edition.TrajectoryViewer.CastToDrawingSettings();
    }

    internal static class EditSessionNames
    {
        extension(MainViewModel _MainViewModel)
        {
            /// <summary>The session of the edited operation.</summary>
            public EditSession Session => new EditSession(_MainViewModel);
        }
    }
}
