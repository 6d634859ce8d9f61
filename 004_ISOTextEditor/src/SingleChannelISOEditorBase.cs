/*
 * An AvalonEdit editor that shares a ProgramEditor's document and can collapse every line outside
 * a chosen range, so only that window of lines shows. Initialize must run before use: it adopts
 * the document, collapses lines, adds selection and caret background renderers, calls the subclass
 * hook and builds the highlighter. Assigning Settings pushes the new object into the highlighter
 * and into each BackgroundRendererBase renderer, and subscribes to its PropertyChanged so later
 * edits restyle the view. Dispose removes that subscription. Caret moves redraw the background
 * layer so the renderers follow the caret.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Highlighting;
using ISOTextEditor.Renderers;
using ISOTextEditor.Settings;

namespace ISOTextEditor
{
    public abstract class SingleChannelISOEditorBase : TextEditor, IDisposable
    {
        /// <summary>
        /// Registered with AffectsRender and a change callback, so each new value goes through
        /// SettingsChangedCallback.
        /// </summary>
        public static readonly DependencyProperty SettingsProperty = DependencyProperty.Register("Settings",
            typeof(TextEditorSettings), typeof(SingleChannelISOEditorBase), new
                FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender, SettingsChangedCallback));

        /// <summary>
        /// 1-based first and last visible lines; -1 means no range was set and nothing is
        /// collapsed.
        /// </summary>
        protected int m_DisplayStartLine = -1;
        protected int m_DisplayEndLine = -1;

        /// <summary>
        /// Created in Initialize and null until then, which is why the settings callback checks it
        /// first.
        /// </summary>
        private ISOHighlighter m_ISOHighlighting;
        protected ProgramEditor m_Editor;

        public SingleChannelISOEditorBase()
        {
        }

        public void SelectText(int _StartLine, int _EndLine)
        {
            // Both bounds are clamped to the document's lines, 1 to LineCount.
            var startLine = _StartLine;
            var endLine = _EndLine;
            if (startLine < 1) startLine = 1;
            if (startLine > Document.LineCount) startLine = Document.LineCount;
            if (endLine > Document.LineCount) endLine = Document.LineCount;
            if (endLine < 1) endLine = 1;
            var lineStart = Document.GetLineByNumber(startLine);
            var lineEnd = Document.GetLineByNumber(endLine);

            var startOffset = lineStart.Offset;
            var endOffset = lineEnd.EndOffset;

            Select(startOffset, endOffset - startOffset);
        }

        /// <summary>
        /// m_Editor must be set before SetVisibleLines, which reads m_Editor.Document. The
        /// renderers are built with whatever Settings holds now, and they receive _Settings when it
        /// is assigned below, if they derive from BackgroundRendererBase.
        /// </summary>
        public virtual void Initialize(ProgramEditor _Editor, TextEditorSettings _Settings, int _DisplayStartLine = -1, int _DisplayEndLine = -1)
        {
            Document = _Editor.Document;

            m_Editor = _Editor;

            SetVisibleLines(_DisplayStartLine, _DisplayEndLine);

            TextArea.TextView.BackgroundRenderers.Add(new TextEditorSelectionRenderer(m_Editor, Settings));

            TextArea.TextView.BackgroundRenderers.Add(new TextEditorCaretRenderer(m_Editor, Settings));

            InitializeEditor();
            TextArea.Caret.PositionChanged += Caret_PositionChanged;

            // The highlighter is created before Settings is assigned, so the settings callback can
            // apply the new values to it.
            m_ISOHighlighting = new ISOHighlighter(_Settings);
            Settings = _Settings;
            // Registers this highlighter with the global AvalonEdit manager under a name and the
            // .lua extension each time Initialize runs.
            ICSharpCode.AvalonEdit.Highlighting.HighlightingManager.Instance.RegisterHighlighting("LUA/STI", new[]{".lua"}, m_ISOHighlighting);
        }

        public void SetVisibleLines(int _DisplayStartLine = -1, int _DisplayEndLine = -1)
        {
            // Acts only when both bounds are given; passing -1 for either leaves any collapsing as
            // it was.
            if (_DisplayStartLine != -1 && _DisplayEndLine != -1)
            {
                m_DisplayEndLine = _DisplayEndLine;
                m_DisplayStartLine = _DisplayStartLine;

                if (m_DisplayStartLine > 1)
                {
                    var start = m_Editor.Document.Lines[0];
                    var end = m_Editor.Document.Lines[m_DisplayStartLine - 2];
                    TextArea.TextView.CollapseLines(start, end);

                    var docLine = m_Editor.Document.GetLineByNumber(m_DisplayStartLine);
                    TextArea.Caret.Offset = docLine.Offset;
                }

                if (m_DisplayEndLine < m_Editor.Document.LineCount)
                {
                    var start = m_Editor.Document.Lines[m_DisplayEndLine];
                    var end = m_Editor.Document.Lines[m_Editor.Document.LineCount - 1];
                    // When exactly one line follows the range, start equals end and that line
                    // stays visible.
                    if (start.LineNumber < end.LineNumber)
                    {
                        TextArea.TextView.CollapseLines(start, end);
                    }
                }
            }
        }

        void Caret_PositionChanged(object sender, EventArgs e)
        {
            // Redraws the background layer on every caret move so the background renderers reflect
            // the new position.
            TextArea.TextView.InvalidateLayer(KnownLayer.Background);
        }

        private static void SettingsChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var textEditor = _DependencyObject as SingleChannelISOEditorBase;
            var settings = _DependencyPropertyChangedEventArgs.NewValue as TextEditorSettings;
            if (textEditor != null)
            {
                // A null new value does nothing. Otherwise the subscription moves from the old
                // settings to the new ones before the highlighter, renderers and view are updated.
                if (settings != null)
                {
                    var oldSettings = _DependencyPropertyChangedEventArgs.OldValue as TextEditorSettings;
                    if (oldSettings != null)
                    {
                        oldSettings.PropertyChanged -= textEditor.SettingsOnPropertyChanged;
                    }

                    settings.PropertyChanged += textEditor.SettingsOnPropertyChanged;
                    if (textEditor.m_ISOHighlighting != null)
                    {
                        textEditor.m_ISOHighlighting.ApplySettings(settings);
                    }
                    foreach (var renderer in
                        textEditor.TextArea.TextView.BackgroundRenderers.Where(_R => _R is BackgroundRendererBase).Cast<BackgroundRendererBase>())
                    {
                        renderer.Settings = settings;
                    }
                    textEditor.ApplySettings();
                    textEditor.RefreshView();
                }
            }
        }

        public TextEditorSettings Settings
        {
            get { return (TextEditorSettings)GetValue(SettingsProperty); }
            set { SetValue(SettingsProperty, value); }
        }

        private void SettingsOnPropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _PropertyChangedEventArgs)
        {
            ApplySettings();
        }

        private void ApplySettings()
        {
            // Clearing the value first makes AvalonEdit take the same highlighter instance again;
            // assigning the identical reference would not register as a change.
            SyntaxHighlighting = null;
            SyntaxHighlighting = m_ISOHighlighting;

            // Reads Settings without a null check; both callers run only after a non-null Settings
            // was assigned.
            Background = Settings.TextEditorBackgroundColor;
            Foreground = Settings.TextEditorForegroundColor;
            FontFamily = Settings.TextEditorFontFamily;
            FontSize = Settings.TextEditorFontSize;

            RefreshView();
        }

        protected void RefreshView()
        {
            TextArea.TextView.Redraw(DispatcherPriority.Normal);
        }

        public void Dispose()
        {
            // Removing the handler stops the settings object from keeping this editor reachable
            // through its event.
            m_ISOHighlighting.Dispose();
            if (Settings != null)
            {
                Settings.PropertyChanged -= SettingsOnPropertyChanged;
            }
        }

        /// <summary>
        /// Called from Initialize after the renderers are added and before the highlighter and
        /// Settings are set.
        /// </summary>
        protected abstract void InitializeEditor();
    }
}
