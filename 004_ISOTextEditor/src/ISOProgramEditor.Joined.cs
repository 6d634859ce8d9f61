using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Data;
using ISOTextEditor.Errors;
using ISOTextEditor.Margins;
using ISOTextEditor.Renderers;
using Obnotec.DNCLib.Part.Data;
using Program = Obnotec.DNCLib.Part.Data.Program;

namespace ISOTextEditor
{
    /// <summary>
    /// The names the control's parts (and 027) read it by, joined to the members it declares (the
    /// callers' name on the left, the declared member in the summary), and the members written
    /// nowhere else, from their callers.
    /// </summary>
    public partial class ISOProgramEditor
    {
        #region Editors

        /// <summary>The declared ProgramEditors.</summary>
        public ObservableCollection<ProgramEditor> ProgramEditorList { get => ProgramEditors; set => ProgramEditors = value; }

        /// <summary>The declared ProgramEditors.</summary>
        public ObservableCollection<ProgramEditor> Programs => ProgramEditors;

        /// <summary>The declared ProgramEditors.</summary>
        private ObservableCollection<ProgramEditor> programEditors => ProgramEditors;

        /// <summary>The declared AllProgramEditors, made when first asked for.</summary>
        public Dictionary<Program, ObservableCollection<ProgramEditor>> ProgramEditorDictionary
            => m_AllProgramEditors ?? (m_AllProgramEditors = new Dictionary<Program, ObservableCollection<ProgramEditor>>());

        /// <summary>The declared AllProgramEditors.</summary>
        public Dictionary<Program, ObservableCollection<ProgramEditor>> ProgramTreeViewProgramEditors => AllProgramEditors;

        /// <summary>The declared AllProgramEditors, made when first asked for.</summary>
        public Dictionary<Program, ObservableCollection<ProgramEditor>> ProgramEditorsByProgram => ProgramEditorDictionary;

        /// <summary>The editors shown (the declared ProgramEditors); setting it gives the editors of
        /// every program (the declared AllProgramEditors).</summary>
        public EditorSet Editors
        {
            get => new EditorSet(ProgramEditors);
            set => AllProgramEditors = value?.AllProgramEditors;
        }

        /// <summary>Adds the editors to those shown.</summary>
        public void AddProgramEditors(ObservableCollection<ProgramEditor> _Editors)
        {
            if (ProgramEditors == null)
                ProgramEditors = new ObservableCollection<ProgramEditor>();
            foreach (ProgramEditor lEditor in _Editors)
            {
                lEditor.IsoProgramEditor = this;
                ProgramEditors.Add(lEditor);
            }
        }

        /// <summary>Editors of a program (the declared CreateEditorFromProgram).</summary>
        internal static ObservableCollection<ProgramEditor> CreateProgramEditors(Program _Program, ISOProgramEditor _Control)
        {
            return CreateEditorFromProgram(_Program, _Control);
        }

        /// <summary>The tab set holding the editors: this control.</summary>
        public ISOProgramEditor OwnerTabs => this;

        /// <summary>The editor control of the tabs: this control.</summary>
        public ISOProgramEditor OwnerProgramEditor => this;

        /// <summary>The zone of the editor that holds the line text (null: none).</summary>
        public TextZone GetTextZone(ProgramEditor _ProgramEditor, string _LineText)
        {
            return _ProgramEditor?.TextZoneGroups.SelectMany(g => g.TextZones)
                .FirstOrDefault(z => !string.IsNullOrEmpty(_LineText) && z.Text.Contains(_LineText));
        }

        /// <summary>Children of the control's main panel.</summary>
        public UIElementCollection Children => (Content as Panel)?.Children;

        /// <summary>The editor of the caret shown as active.</summary>
        public ProgramEditor ActiveProgramEditor { get; set; }

        /// <summary>The declared SelectedEditor.</summary>
        public TextEditor ActiveTextEditor { get => SelectedEditor; set => SelectedEditor = value; }

        /// <summary>The declared SelectedEditor.</summary>
        public TextEditor ISOProgramTextEditor => SelectedEditor;

        /// <summary>The declared SelectedEditor.</summary>
        public TextEditor MasterProgramEditor => SelectedEditor;

        /// <summary>Caret of the selected editor.</summary>
        public ProgramEditor.ActiveCaret ActiveTextAreaCaret => SelectedEditor == null ? null : new ProgramEditor.ActiveCaret(SelectedEditor.TextArea.Caret);

        /// <summary>Line (0-based) of the caret kept across the editors (null: none).</summary>
        public int? ProgramEditorCursorLineIndex { get; set; }

        /// <summary>Window the control is shown in.</summary>
        public Window MainWindow => Window.GetWindow(this);

        /// <summary>View model of the window the control is shown in (set by the host).</summary>
        public IEditorViewModel MDIChildViewModel { get; set; }

        /// <summary>Window holding the control (set by the host).</summary>
        public IEditorHost MDIParent { get; set; }

        /// <summary>What the control is used for.</summary>
        public EditorType Type { get; set; }

        /// <summary>Not editable (the declared IsEditable).</summary>
        public bool IsReadOnly => !IsEditable;

        public bool ThemeDark { get; set; }

        public bool IsWordWrapEnabled { get; set; }

        /// <summary>Line numbers shown (the settings' LineNumberVisible).</summary>
        public bool IsLineNumberEnabled => Settings == null || Settings.LineNumberVisible;

        #endregion

        #region Margins shown

        /// <summary>The declared HasTimeMargin.</summary>
        public bool DisplayMargins => HasTimeMargin;

        /// <summary>The declared HasTimeMargin.</summary>
        public bool ShowLineTime => HasTimeMargin;

        /// <summary>The declared IsBreakPointEnabled.</summary>
        public bool DisplaySuspensionLines => IsBreakPointEnabled;

        /// <summary>The control is shown.</summary>
        public bool MarginsVisibility => Visibility == Visibility.Visible;

        /// <summary>The declared IsRestartPointEnabled.</summary>
        public bool DisplayAssociatedLines => IsRestartPointEnabled;

        /// <summary>The declared HasEnergyOptimization.</summary>
        public bool DisplayOptimizationLines => HasEnergyOptimization;

        /// <summary>The declared HasWorkingMargin.</summary>
        public bool DisplayCurrentOperation => HasWorkingMargin;

        public static readonly DependencyProperty ProgramEditorScrollBarDefaultWidthProperty = DependencyProperty.Register("ProgramEditorScrollBarDefaultWidth", typeof(double), typeof(ISOProgramEditor), new FrameworkPropertyMetadata(SystemParameters.VerticalScrollBarWidth));
        public static readonly DependencyProperty ProgramEditorScrollBarNormalWidthProperty = DependencyProperty.Register("ProgramEditorScrollBarNormalWidth", typeof(double), typeof(ISOProgramEditor), new FrameworkPropertyMetadata(SystemParameters.VerticalScrollBarWidth));
        public static readonly DependencyProperty ProgramEditorScrollBarBigWidthProperty = DependencyProperty.Register("ProgramEditorScrollBarBigWidth", typeof(double), typeof(ISOProgramEditor), new FrameworkPropertyMetadata(SystemParameters.VerticalScrollBarWidth));
        public static readonly DependencyProperty ProgramEditorLastScrollBarNormalWidthProperty = DependencyProperty.Register("ProgramEditorLastScrollBarNormalWidth", typeof(double), typeof(ISOProgramEditor), new FrameworkPropertyMetadata(SystemParameters.VerticalScrollBarWidth));
        public static readonly DependencyProperty ProgramEditorLastScrollBarBigWidthProperty = DependencyProperty.Register("ProgramEditorLastScrollBarBigWidth", typeof(double), typeof(ISOProgramEditor), new FrameworkPropertyMetadata(SystemParameters.VerticalScrollBarWidth));

        public double ProgramEditorScrollBarNormalWidth { get => (double)GetValue(ProgramEditorScrollBarNormalWidthProperty); set => SetValue(ProgramEditorScrollBarNormalWidthProperty, value); }
        public double ProgramEditorScrollBarBigWidth { get => (double)GetValue(ProgramEditorScrollBarBigWidthProperty); set => SetValue(ProgramEditorScrollBarBigWidthProperty, value); }
        public double ProgramEditorLastScrollBarNormalWidth { get => (double)GetValue(ProgramEditorLastScrollBarNormalWidthProperty); set => SetValue(ProgramEditorLastScrollBarNormalWidthProperty, value); }
        public double ProgramEditorLastScrollBarBigWidth { get => (double)GetValue(ProgramEditorLastScrollBarBigWidthProperty); set => SetValue(ProgramEditorLastScrollBarBigWidthProperty, value); }

        #endregion

        #region Synchronization

        /// <summary>The declared SynchronizationCodeElement.</summary>
        public SynchronizationElement SynchronizationData => SynchronizationCodeElement;

        /// <summary>First number given by the renumbering of the synchronizations.</summary>
        public int StartingSyncNumber { get; set; } = 1;

        /// <summary>Code of a renumbered synchronization ({0}: its number), set by the machine.</summary>
        public string SynchronizationFormat { get; set; }

        /// <summary>Code of a renumbered synchronization of more than two channels ({0}: number, {1}: channels), set by the machine.</summary>
        public string MultiChannelSynchronizationFormat { get; set; }

        /// <summary>The declared BeginModification.</summary>
        private void BeginDocumentUpdate()
        {
            BeginModification();
        }

        /// <summary>The declared EndModification.</summary>
        private void EndDocumentUpdate()
        {
            EndModification();
        }

        /// <summary>The declared CommentTextLine.</summary>
        private string AddComment(string _Text, ProgramEditor _ProgramEditor, int _StartOffset)
        {
            return CommentTextLine(_Text, _ProgramEditor, _StartOffset);
        }

        /// <summary>The declared UncommentTextLine.</summary>
        private string RemoveComment(string _Text, ProgramEditor _ProgramEditor, int _StartOffset)
        {
            return UncommentTextLine(_Text, _ProgramEditor, _StartOffset);
        }

        /// <summary>The declared RemoveEmptyLines.</summary>
        private void ReloadDocument(TextDocument _Document, TextAnchor _CaretAnchor)
        {
            RemoveEmptyLines(_Document, _CaretAnchor);
        }

        /// <summary>Selects the editor (when given) and, in synchronized editing, gives every editor the selected text.</summary>
        private void SynchronizationEditor(TextEditor _Editor = null)
        {
            if (_Editor != null)
                SelectedEditor = _Editor;
            if (SynchronizeEditor)
                SynchronizeEditor = true;
        }

        /// <summary>
        /// After a change of a document: when the last change needs it (a line was added or removed, or
        /// a synchronization or followed line was edited), the editors are synchronized again.
        /// </summary>
        private void Document_UpdateFinished(object _Sender, EventArgs _E)
        {
            TextDocument lDocument = _Sender as TextDocument;
            ProgramEditor lEditor = m_ProgramEditors?.FirstOrDefault(e => e.Document == lDocument);
            if (lEditor == null || SynchronizationCodeElement == null)
                return;
            if (NeedResynchronization(m_LastChange, lEditor))
            {
                SynchronizeAll();
                m_LastChange = null;
            }
        }

        /// <summary>Shows, under the mouse, the messages of the errors of the editor at that place.</summary>
        private void TextEditor_OnMouseHover(object _Sender, MouseEventArgs _E)
        {
            var lTextEditor = _Sender as TextEditor;
            if (lTextEditor == null || m_ToolTip != null)
                return;
            TextViewPosition? lPosition = lTextEditor.GetPositionFromPoint(_E.GetPosition(lTextEditor));
            if (lPosition == null)
                return;
            int lOffset = lTextEditor.Document.GetOffset(lPosition.Value.Location);
            string lMessage = string.Join(Environment.NewLine, Errors.Where(e => e.Editor == lTextEditor && e.OffSet >= 0
                && e.OffSet <= lOffset && lOffset < e.OffSet + e.Length).Select(e => e.Message));
            if (string.IsNullOrEmpty(lMessage))
                return;
            m_ToolTip = new ToolTip { PlacementTarget = lTextEditor, Content = new TextBlock { Text = lMessage, TextWrapping = TextWrapping.Wrap } };
            m_ToolTip.IsOpen = true;
            _E.Handled = true;
        }

        #endregion

        #region Find and replace

        /// <summary>Searches backward from the caret of the selected editor; true when a hit is selected.</summary>
        public bool FindPrevious(string _ToFind, IList<ProgramEditor> _Editors, bool _CaseSensitive = false, bool _WholeWord = true)
        {
            TextEditor lEditor = m_SelectedEditor ?? _Editors.FirstOrDefault()?.TextEditor;
            if (lEditor == null || string.IsNullOrEmpty(_ToFind))
                return false;
            m_LastFindString = _ToFind;
            Regex lRegex = FindRegex(_ToFind, _CaseSensitive, _WholeWord);
            int lLimit = lEditor.SelectionLength > 0 ? lEditor.SelectionStart : lEditor.CaretOffset;
            Match lLast = lRegex.Matches(lEditor.Document.Text).Cast<Match>().LastOrDefault(m => m.Index + m.Length <= lLimit);
            if (lLast == null)
                return false;
            m_SelectedEditor = lEditor;
            lEditor.Select(lLast.Index, lLast.Length);
            lEditor.ScrollToLine(lEditor.Document.GetLineByOffset(lLast.Index).LineNumber);
            return true;
        }

        /// <summary>Replaces the selected hit (when the selection is one), then selects the next hit; false when there is none.</summary>
        public bool Replace(string _ToFind, string _ReplaceWith, IList<ProgramEditor> _Editors, out bool _Changed, bool _CaseSensitive = false, bool _WholeWord = true)
        {
            _Changed = false;
            TextEditor lEditor = m_SelectedEditor;
            if (lEditor != null && lEditor.SelectionLength > 0)
            {
                Match lMatch = FindRegex(_ToFind, _CaseSensitive, _WholeWord).Match(lEditor.SelectedText);
                if (lMatch.Success && lMatch.Index == 0 && lMatch.Length == lEditor.SelectionLength)
                {
                    lEditor.Document.Replace(lEditor.SelectionStart, lEditor.SelectionLength, _ReplaceWith ?? string.Empty);
                    _Changed = true;
                }
            }
            return FindNext(_ToFind, _Editors, _CaseSensitive, _WholeWord);
        }

        /// <summary>Replaces every hit in the editors; returns how many were replaced.</summary>
        public int ReplaceAll(string _ToFind, string _ReplaceWith, IList<ProgramEditor> _Editors, bool _CaseSensitive = false, bool _WholeWord = true)
        {
            if (string.IsNullOrEmpty(_ToFind))
                return 0;
            Regex lRegex = FindRegex(_ToFind, _CaseSensitive, _WholeWord);
            int lCount = 0;
            foreach (ProgramEditor lEditor in _Editors.Where(e => e.Document != null))
            {
                List<Match> lMatches = lRegex.Matches(lEditor.Document.Text).Cast<Match>().ToList();
                if (lMatches.Count == 0)
                    continue;
                lEditor.Document.BeginUpdate();
                for (int i = lMatches.Count - 1; i >= 0; i--)
                    lEditor.Document.Replace(lMatches[i].Index, lMatches[i].Length, _ReplaceWith ?? string.Empty);
                lEditor.Document.EndUpdate();
                lCount += lMatches.Count;
            }
            return lCount;
        }

        private static Regex FindRegex(string _ToFind, bool _CaseSensitive, bool _WholeWord)
        {
            RegexOptions lOptions = RegexOptions.CultureInvariant | (_CaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            string lPattern = Regex.Escape(_ToFind ?? string.Empty);
            return new Regex(_WholeWord ? @"\b" + lPattern + @"\b" : lPattern, lOptions);
        }

        #endregion

        #region Refresh

        /// <summary>Notifies a property change (the declared OnPropertyChanged).</summary>
        private void NotifyPropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>Notifies a property change (the declared OnPropertyChanged).</summary>
        private void RaisePropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>Tells the listeners that the editors' texts changed.</summary>
        private void OnEditorsChanged(EventArgs _E)
        {
            OnPropertyChanged(nameof(ProgramEditors));
        }

        /// <summary>Redraws every editor.</summary>
        private void Redraw()
        {
            if (m_ProgramEditors == null)
                return;
            foreach (ProgramEditor lEditor in m_ProgramEditors)
                RefreshProgramEditor(lEditor);
        }

        /// <summary>Redraws the editor and its margins.</summary>
        private void RefreshProgramEditor(ProgramEditor _Editor)
        {
            if (_Editor?.TextEditor == null)
                return;
            _Editor.TextEditor.TextArea.TextView.Redraw();
            foreach (UIElement lMargin in _Editor.TextEditor.TextArea.LeftMargins)
                lMargin.InvalidateVisual();
        }

        /// <summary>Redraws the colours of the editor's text.</summary>
        private void RefreshColorizedSequenceMask(ProgramEditor _Editor)
        {
            _Editor?.TextEditor?.TextArea.TextView.Redraw();
        }

        /// <summary>The editors' headers follow the machining mode.</summary>
        private void RefreshProgramEditorHeaderStyle()
        {
            OnPropertyChanged(nameof(IsMachining));
            OnPropertyChanged(nameof(IsSynchronizationDisabled));
        }

        /// <summary>Gives the control's editable state to every editor of every program.</summary>
        private void RegisterDependencyProperties()
        {
            if (AllProgramEditors == null)
                return;
            foreach (ProgramEditor lEditor in AllProgramEditors.SelectMany(e => e.Value))
                lEditor.IsEditable = IsEditable;
        }

        /// <summary>Highlights the caret line of the editor.</summary>
        private void CheckBoxHighlightLine(TextEditor _Editor)
        {
            if (_Editor == null || _Editor.TextArea.TextView.BackgroundRenderers.OfType<HighlightCurrentLineBackgroundRenderer>().Any())
                return;
            _Editor.TextArea.TextView.BackgroundRenderers.Add(new HighlightCurrentLineBackgroundRenderer(this, Settings));
        }

        /// <summary>Shows an editor whose channel is used, hides the others.</summary>
        private void SetChannelLineVisibility(ProgramEditor _Editor)
        {
            _Editor.IsEditorVisible = _Editor.ProgramChannel == null || !_Editor.ProgramChannel.NotUsedChannel;
        }

        /// <summary>Gives every editor its line-number choice.</summary>
        private void SetIsShowLineNumbers()
        {
            if (m_ProgramEditors == null)
                return;
            foreach (ProgramEditor lEditor in m_ProgramEditors.Where(e => e.TextEditor != null))
                lEditor.TextEditor.ShowLineNumbers = lEditor.ShowLineNumbers && !m_MultiScrollEnabled;
        }

        /// <summary>Tells the listeners that the stock manager program of an editor changed.</summary>
        private void OnStockManagerProgramChanged()
        {
            OnPropertyChanged(ProgramEditor.PropertyStockManagerProgram);
        }

        /// <summary>Redraws the time margins with the editors' line times.</summary>
        private void SetLineTime()
        {
            if (m_ProgramEditors == null)
                return;
            foreach (TimeMargin lMargin in m_ProgramEditors.Where(e => e.TextEditor != null).SelectMany(e => e.TextEditor.TextArea.LeftMargins.OfType<TimeMargin>()))
                lMargin.InvalidateVisual();
        }

        /// <summary>Removes the editor's margins and renderers and its handlers (the declared EditorDispose).</summary>
        private void UnregisterTextEditor(TextEditor _Editor)
        {
            EditorDispose(_Editor);
        }

        /// <summary>Brings the editor into view.</summary>
        private void ScrollTo(TextEditor _Editor)
        {
            _Editor?.BringIntoView();
        }

        /// <summary>Scrolls every editor to its caret line.</summary>
        private void ScrollWorkingFeedToCursor()
        {
            foreach (ProgramEditor lEditor in m_ProgramEditors.Where(e => e.TextEditor != null))
                lEditor.TextEditor.ScrollToLine(lEditor.TextEditor.TextArea.Caret.Line);
        }

        #endregion

        /// <summary>The editors shown, readable as a list of editors; it may also be made of the editors of every program.</summary>
        public partial class EditorSet : IEnumerable<ProgramEditor>
        {
            private readonly IEnumerable<ProgramEditor> m_Editors;

            public EditorSet(IEnumerable<ProgramEditor> _Editors)
            {
                m_Editors = _Editors ?? Enumerable.Empty<ProgramEditor>();
            }

            public Dictionary<Program, ObservableCollection<ProgramEditor>> AllProgramEditors { get; private set; }

            public static implicit operator EditorSet(Dictionary<Program, ObservableCollection<ProgramEditor>> _AllProgramEditors)
            {
                return new EditorSet(_AllProgramEditors?.SelectMany(e => e.Value).ToList()) { AllProgramEditors = _AllProgramEditors };
            }

            public IEnumerator<ProgramEditor> GetEnumerator()
            {
                return m_Editors.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
