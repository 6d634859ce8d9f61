// The presenter of the edition view: the text formatting of its tool tips, the
// analysis of the document when it changed, the caret line text and the current channel editor.
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using ISOTextEditor;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.EditionView
{
    public sealed class EditionPresenter : INotifyPropertyChanged
    {
        private readonly EditionMainView m_View;
        private ProgramEditor m_CurrentProgramEditor;
        private string m_NumberLineText;

        public EditionPresenter(EditionMainView _View)
        {
            m_View = _View;
            Formatting = new EditionTextFormatting();
            ViewModel = new EditionPresenterViewModel(_View);
        }

        /// <summary>How the view's texts are formatted.</summary>
        public EditionTextFormatting Formatting { get; }

        /// <summary>The analysis of the view's document.</summary>
        public EditionPresenterViewModel ViewModel { get; }

        /// <summary>The channel editor being worked in.</summary>
        public ProgramEditor CurrentProgramEditor => m_CurrentProgramEditor;

        /// <summary>The caret line of the current editor ("line / lines").</summary>
        public string NumberLineText => m_NumberLineText;

        /// <summary>Sets the channel editor being worked in.</summary>
        public void SetCurrentProgramEditor(ProgramEditor _Editor)
        {
            m_CurrentProgramEditor = _Editor;
            OnPropertyChanged(nameof(CurrentProgramEditor));
        }

        /// <summary>Writes the caret line of the current editor (the view's active editor when none was set).</summary>
        public void SetNumberLineText()
        {
            ProgramEditor lEditor = m_CurrentProgramEditor ?? m_View.CurrentProgramEditor;
            if (lEditor?.Document == null || lEditor.TextEditor == null)
                m_NumberLineText = string.Empty;
            else
                m_NumberLineText = lEditor.TextEditor.TextArea.Caret.Line + " / " + lEditor.Document.LineCount;
            OnPropertyChanged(nameof(NumberLineText));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }

    /// <summary>Formatting of the edition view's texts.</summary>
    public sealed class EditionTextFormatting
    {
        /// <summary>Control characters that may not be shown in a tool tip (all but tab, line feed and carriage return).</summary>
        public Regex ForbiddenCharacters { get; } = new Regex("[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F]", RegexOptions.Compiled);
    }

    /// <summary>The analysis of the edition view's document.</summary>
    public sealed class EditionPresenterViewModel
    {
        private readonly EditionMainView m_View;

        public EditionPresenterViewModel(EditionMainView _View)
        {
            m_View = _View;
        }

        /// <summary>Analyzes the programs of a modified PTO document again; nothing for other or unmodified documents.</summary>
        public Task AnalyzeIfNeedAsync(CancellationToken _CancellationToken, Dispatcher _Dispatcher)
        {
            PTODocument lDocument = m_View.Document as PTODocument;
            if (lDocument == null || !lDocument.IsModified || _CancellationToken.IsCancellationRequested)
                return Task.CompletedTask;
            return lDocument.AnalyzeSuccessionAsync(_Dispatcher);
        }
    }

    public partial class EditionMainView
    {
        private EditionPresenter m_Presenter;

        /// <summary>The presenter of the view (made on first use).</summary>
        public EditionPresenter Presenter => m_Presenter ?? (m_Presenter = new EditionPresenter(this));
    }
}
