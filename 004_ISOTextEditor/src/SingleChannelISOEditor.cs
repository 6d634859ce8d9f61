/*
 * Shows a shared ProgramEditor document in full or as a line range, collapsing the lines outside
 * the range, and paints highlighted lines through background renderers. Initialize must run first.
 * It shares the document, collapses lines, attaches the renderers and the caret handler, builds
 * the ISOHighlighter and then assigns Settings. Each Settings change passes through
 * SettingsChangedCallback, which hands the new object to the highlighter and the renderers and
 * reapplies font, background, line numbers and highlighting. The highlight methods copy the given
 * line numbers into a renderer and queue a redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Highlighting;
using ISOTextEditor.Renderers;
using ISOTextEditor.Settings;
using SynchroBackgroundRenderer = ISOTextEditor.Renderers.SingleChannelEditor.HighlightLinesBackgroundRenderer;
using BackgroundRendererMouseHover = ISOTextEditor.Renderers.SingleChannelEditor.HighlightSimulationLinesBackgroundRenderer;

namespace ISOTextEditor
{
    /// <summary>
    /// Possibility to customize the way the ISO program is displayed.
    /// </summary>
    public partial class SingleChannelISOEditor
    {
        #region Members
        /// <summary>
        /// Two-way by default; the callback runs only when a different Settings object is assigned.
        /// </summary>
        public static readonly DependencyProperty SettingsProperty
            = DependencyProperty.Register("Settings", typeof(TextEditorSettings), typeof(SingleChannelISOEditor),
                                          new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SettingsChangedCallback));

        /// <summary>
        /// Bounds of the shown range, 1-based and inclusive, taken from the Initialize arguments.
        /// </summary>
        private int m_DisplayMinLines = 1;
        private int m_DisplayMaxLines = 1;

        private ISOHighlighter m_Highlighter;

        private SynchroBackgroundRenderer m_SynchroBackgroundRenderer;
        private BackgroundRendererMouseHover m_MouseHoverBackgroundRenderer;
        private ProgramEditor m_ProgramEditor;
        #endregion

        #region Constructor
        public SingleChannelISOEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods
        public void SelectText(int _StartLine, int _EndLine)
        {
            var startLine = _StartLine;
            var endLine = _EndLine;
            if (startLine < 1)
                startLine = 1;
            if (startLine > Document.LineCount)
                startLine = Document.LineCount;
            if (endLine > Document.LineCount)
                endLine = Document.LineCount;
            if (endLine < 1)
                endLine = 1;

            var startOffset = Document.GetLineByNumber(startLine).Offset;
            var endOffset = Document.GetLineByNumber(endLine).EndOffset;
            Select(startOffset, endOffset - startOffset);
        }
		
        /// <summary>
        /// Highlights the simulated program lines.
        /// </summary>
        public void HighlightSimulatedLine(List<int> _Lines)
        {
            // The renderer receives this copy, so later changes to the caller's list do not alter
            // what is painted.
            var lines = new List<int>();
            foreach (var line in _Lines)
            {
                lines.Add(line);
            }

            // Scrolls to the first entry in list order, which need not be the lowest line number.
            if(lines.Count > 0)
                ScrollToLine(lines.First());

            // Before Initialize the renderer is null, so only the redraw happens.
            if (m_MouseHoverBackgroundRenderer != null)
                m_MouseHoverBackgroundRenderer.HighlightedLines = lines;
            RedrawMode();
        }

        /// <summary>
        /// Same flow as HighlightSimulatedLine, but it feeds the synchro renderer and can skip
        /// scrolling.
        /// </summary>
        public void HighLightLines(List<int> _Lines, bool _ScrollToFirst = true)
        {
            var lines = new List<int>();
            foreach (var line in _Lines)
            {
                lines.Add(line);
            }

            if(_ScrollToFirst && lines.Count > 0)
                ScrollToLine(lines.First());

            if (m_SynchroBackgroundRenderer != null)
                m_SynchroBackgroundRenderer.HighlightedLines = lines;
            RedrawMode();
        }

        public void Initialize(ProgramEditor _Editor, TextEditorSettings _Settings, int _DisplayStartLine = -1, int _DisplayEndLine = -1)
        {
            Document = _Editor.Document;
            m_ProgramEditor = _Editor;
            if(_DisplayStartLine != -1 && _DisplayEndLine != -1)
            {
                m_DisplayMaxLines = _DisplayEndLine;
                m_DisplayMinLines = _DisplayStartLine;
                if(m_DisplayMinLines > 1)
                {
                    var firstLine = m_ProgramEditor.Document.GetLineByNumber(1);
                    var displayMinLine = m_ProgramEditor.Document.GetLineByNumber(m_DisplayMinLines - 1);
                    var minSection = TextArea.TextView.CollapseLines(firstLine, displayMinLine);
                    var firstLineToDisplay = m_ProgramEditor.Document.GetLineByNumber(m_DisplayMinLines);
                    // Moves the caret onto the first visible line so it does not sit inside the
                    // hidden block.
                    TextArea.Caret.Offset = firstLineToDisplay.Offset;
                }
                // The tail is folded only when the range ends before the document does; folding
                // from one past the last shown line to the last line of the document.
                if(m_DisplayMaxLines < m_ProgramEditor.Document.LineCount)
                {
                    var displayMaxLine = m_ProgramEditor.Document.GetLineByNumber(m_DisplayMaxLines + 1);
                    // The last line is found by line count, so an empty line after a final line
                    // break is folded as well.
                    var lastLine = m_ProgramEditor.Document.GetLineByNumber(m_ProgramEditor.Document.LineCount);
                    var maxSection = TextArea.TextView.CollapseLines(displayMaxLine, lastLine);
                }
            }
            
            // The renderers are constructed with the current Settings value. They receive
            // _Settings later through the change callback when Settings is assigned below.
            TextArea.TextView.BackgroundRenderers.Add(new HighlightSynchroBackgroundRenderer(m_ProgramEditor, Settings));
            TextArea.TextView.BackgroundRenderers.Add(new HighlightAddedEmptyLineBackgroundRenderer(m_ProgramEditor, Settings));
            m_MouseHoverBackgroundRenderer = new BackgroundRendererMouseHover(Settings);
            TextArea.TextView.BackgroundRenderers.Add(m_MouseHoverBackgroundRenderer);
            m_SynchroBackgroundRenderer = new SynchroBackgroundRenderer(Settings);
            TextArea.TextView.BackgroundRenderers.Add(m_SynchroBackgroundRenderer);
            // A caret move repaints the background layer so the renderers draw again for the new
            // caret position.
            TextArea.Caret.PositionChanged += Caret_PositionChanged;

            // The highlighter must exist before Settings is assigned, because the callback gives
            // it the settings and RebindSettings installs it as SyntaxHighlighting.
            m_Highlighter = new ISOHighlighter(_Settings);
            Settings = _Settings;
            // Registers the highlighter under the name "ISO" for the .nc extension on the shared
            // HighlightingManager.
            HighlightingManager.Instance.RegisterHighlighting("ISO", new[] { ".nc" }, m_Highlighter);
        }

        private void Caret_PositionChanged(object sender, EventArgs e)
        {
            TextArea.TextView.InvalidateLayer(KnownLayer.Background);
        }
        #endregion

        #region Dependency properties update

        private static void SettingsChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            // Changes on objects that are not this editor, and null settings, are ignored.
            var _this = _DependencyObject as SingleChannelISOEditor;
            var newSettings = (TextEditorSettings)_DependencyPropertyChangedEventArgs.NewValue;

            if (_this != null && newSettings != null)
            {
                // Any later property change on the settings object reapplies every setting through
                // RebindSettings.
                newSettings.PropertyChanged += _this.SettingsOnPropertyChanged;

                if (_this.m_Highlighter != null)
                    _this.m_Highlighter.Settings = newSettings;
                
                // Only renderers deriving from BackgroundRendererBase receive the new settings;
                // other renderers keep their own.
                foreach (var customRenderer in _this.TextArea.TextView.BackgroundRenderers.Where(_Renderer => _Renderer is BackgroundRendererBase).Cast<BackgroundRendererBase>())
                {
                    customRenderer.Settings = newSettings;
                }

                _this.RebindSettings();
                _this.RedrawMode();
            }
        }

        public TextEditorSettings Settings
        {
            get { return (TextEditorSettings)GetValue(SettingsProperty); }
            set { SetValue(SettingsProperty, value); }
        }
        #endregion

        private void SettingsOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            RebindSettings();
        }

        #region Private methods

        /// <summary>
        /// Clearing SyntaxHighlighting before reassigning the same highlighter makes it count as a
        /// change, so the text is highlighted again with the current settings.
        /// </summary>
        private void RebindSettings()
        {
            SyntaxHighlighting = null;
            SyntaxHighlighting = m_Highlighter;

            // EditorFont is a font family name string.
            FontFamily = new FontFamily(Settings.EditorFont);
            FontSize = Settings.EditorFontSize;
            ShowLineNumbers = Settings.LineNumberVisible;

            Background = new SolidColorBrush(Settings.BackgroundColor);
            RedrawMode();
        }

        /// <summary>
        /// Queues a redraw of the whole text view at Normal dispatcher priority instead of drawing
        /// immediately.
        /// </summary>
        private void RedrawMode()
        {
            TextArea.TextView.Redraw(DispatcherPriority.Normal);
        }

        #endregion
    }

}
