// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.TextEditor, TextEditorOptions and
// AvalonEditCommands (not served here). The editor's text, caret and selection work on its
// document for real; it draws nothing.
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Editing")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Rendering")]
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit.Highlighting")]

namespace ICSharpCode.AvalonEdit
{
    /// <summary>Options of the editor.</summary>
    public class TextEditorOptions : INotifyPropertyChanged
    {
        private bool m_EnableHyperlinks = true;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void Set<T>(ref T field, T value, string name)
        {
            if (Equals(field, value)) return;
            field = value;
            OnPropertyChanged(name);
        }

        public bool EnableHyperlinks { get { return m_EnableHyperlinks; } set { Set(ref m_EnableHyperlinks, value, "EnableHyperlinks"); } }
    }

    /// <summary>The editor's own commands.</summary>
    public static class AvalonEditCommands
    {
        public static readonly RoutedCommand IndentSelection = new RoutedCommand("IndentSelection", typeof(TextEditor));
    }

    /// <summary>The text editor: a text area on a document. Compile-only for the UI.</summary>
    public class TextEditor : Control
    {
        public static readonly DependencyProperty DocumentProperty =
            ICSharpCode.AvalonEdit.Rendering.TextView.DocumentProperty.AddOwner(typeof(TextEditor), new FrameworkPropertyMetadata(OnDocumentChanged));

        public static readonly DependencyProperty OptionsProperty =
            DependencyProperty.Register("Options", typeof(TextEditorOptions), typeof(TextEditor),
                new FrameworkPropertyMetadata(OnOptionsChanged));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsModifiedProperty =
            DependencyProperty.Register("IsModified", typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty ShowLineNumbersProperty =
            DependencyProperty.Register("ShowLineNumbers", typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false, OnShowLineNumbersChanged));

        public static readonly DependencyProperty WordWrapProperty =
            DependencyProperty.Register("WordWrap", typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty SyntaxHighlightingProperty =
            DependencyProperty.Register("SyntaxHighlighting", typeof(IHighlightingDefinition), typeof(TextEditor));

        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
            ScrollViewer.HorizontalScrollBarVisibilityProperty.AddOwner(typeof(TextEditor), new FrameworkPropertyMetadata(ScrollBarVisibility.Visible));

        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
            ScrollViewer.VerticalScrollBarVisibilityProperty.AddOwner(typeof(TextEditor), new FrameworkPropertyMetadata(ScrollBarVisibility.Visible));

        private readonly TextArea m_TextArea;

        public TextEditor() : this(new TextArea())
        {
        }

        protected TextEditor(TextArea textArea)
        {
            if (textArea == null) throw new ArgumentNullException(nameof(textArea));
            m_TextArea = textArea;
            Options = new TextEditorOptions();
            m_TextArea.Options = Options;
            Document = new TextDocument();
        }

        public event EventHandler TextChanged;

        /// <summary>Raised when the mouse rests over the editor; not raised by this stand-in.</summary>
        public event MouseEventHandler MouseHover;

        /// <summary>Raised when the mouse moves after a hover; not raised by this stand-in.</summary>
        public event MouseEventHandler MouseHoverStopped;

        public TextArea TextArea { get { return m_TextArea; } }

        public TextDocument Document
        {
            get { return (TextDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextEditor)d).OnDocumentChanged((TextDocument)e.OldValue, (TextDocument)e.NewValue);
        }

        private void OnDocumentChanged(TextDocument oldValue, TextDocument newValue)
        {
            if (oldValue != null) oldValue.TextChanged -= DocumentTextChanged;
            m_TextArea.Document = newValue;
            if (newValue != null) newValue.TextChanged += DocumentTextChanged;
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        private void DocumentTextChanged(object sender, EventArgs e)
        {
            TextChanged?.Invoke(this, e);
        }

        public TextEditorOptions Options
        {
            get { return (TextEditorOptions)GetValue(OptionsProperty); }
            set { SetValue(OptionsProperty, value); }
        }

        private static void OnOptionsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var editor = (TextEditor)d;
            if (editor.m_TextArea != null) editor.m_TextArea.Options = (TextEditorOptions)e.NewValue;
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool IsModified
        {
            get { return (bool)GetValue(IsModifiedProperty); }
            set { SetValue(IsModifiedProperty, value); }
        }

        public bool ShowLineNumbers
        {
            get { return (bool)GetValue(ShowLineNumbersProperty); }
            set { SetValue(ShowLineNumbersProperty, value); }
        }

        // like the library, the line number margin is put first in the text area's left margins
        private static void OnShowLineNumbersChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var margins = ((TextEditor)d).TextArea.LeftMargins;
            if ((bool)e.NewValue)
            {
                var margin = new LineNumberMargin();
                margins.Insert(0, margin);
                margin.SetBinding(LineNumberMargin.TextViewProperty,
                    new System.Windows.Data.Binding("TextView") { Source = ((TextEditor)d).TextArea });
            }
            else
            {
                for (int i = margins.Count - 1; i >= 0; i--)
                    if (margins[i] is LineNumberMargin) margins.RemoveAt(i);
            }
        }

        public bool WordWrap
        {
            get { return (bool)GetValue(WordWrapProperty); }
            set { SetValue(WordWrapProperty, value); }
        }

        public IHighlightingDefinition SyntaxHighlighting
        {
            get { return (IHighlightingDefinition)GetValue(SyntaxHighlightingProperty); }
            set { SetValue(SyntaxHighlightingProperty, value); }
        }

        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        /// <summary>The document's text; setting it replaces the text and puts the caret at the start.</summary>
        public string Text
        {
            get { return Document != null ? Document.Text : string.Empty; }
            set
            {
                TextDocument document = GetDocument();
                document.Text = value ?? string.Empty;
                CaretOffset = 0;
                m_TextArea.ClearSelection();
            }
        }

        public int LineCount { get { return Document != null ? Document.LineCount : 1; } }

        public int CaretOffset
        {
            get { return m_TextArea.Caret.Offset; }
            set { m_TextArea.Caret.Offset = value; }
        }

        public int SelectionStart
        {
            get
            {
                ISegment s = m_TextArea.Selection.SurroundingSegment;
                return s == null ? m_TextArea.Caret.Offset : s.Offset;
            }
            set { Select(value, SelectionLength); }
        }

        public int SelectionLength
        {
            get
            {
                ISegment s = m_TextArea.Selection.SurroundingSegment;
                return s == null ? 0 : s.Length;
            }
            set { Select(SelectionStart, value); }
        }

        public string SelectedText
        {
            get { return m_TextArea.Selection.GetText(); }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                int start = SelectionStart;
                m_TextArea.Selection.ReplaceSelectionWithText(value);
                Select(start, value.Length);
            }
        }

        /// <summary>Selects length characters from start and puts the caret at the selection end.</summary>
        public void Select(int start, int length)
        {
            int documentLength = Document != null ? Document.TextLength : 0;
            if (start < 0 || start > documentLength) throw new ArgumentOutOfRangeException(nameof(start), start, "Value must be between 0 and " + documentLength);
            if (length < 0 || start + length > documentLength) throw new ArgumentOutOfRangeException(nameof(length), length, "Value must be between 0 and " + (documentLength - start));
            m_TextArea.Selection = Selection.Create(m_TextArea, start, start + length);
            m_TextArea.Caret.Offset = start + length;
        }

        public void BeginChange()
        {
            GetDocument().BeginUpdate();
        }

        public void EndChange()
        {
            GetDocument().EndUpdate();
        }

        public bool CanUndo { get { return Document != null && Document.UndoStack.CanUndo; } }

        public bool CanRedo { get { return Document != null && Document.UndoStack.CanRedo; } }

        public bool Undo()
        {
            if (!CanUndo) return false;
            Document.UndoStack.Undo();
            return true;
        }

        public bool Redo()
        {
            if (!CanRedo) return false;
            Document.UndoStack.Redo();
            return true;
        }

        public void Copy()
        {
            if (!m_TextArea.Selection.IsEmpty) Clipboard.SetText(m_TextArea.Selection.GetText());
        }

        public void Cut()
        {
            if (m_TextArea.Selection.IsEmpty || IsReadOnly) return;
            Clipboard.SetText(m_TextArea.Selection.GetText());
            m_TextArea.Selection.ReplaceSelectionWithText(string.Empty);
        }

        public void Paste()
        {
            if (IsReadOnly || !Clipboard.ContainsText()) return;
            m_TextArea.PerformTextInput(Clipboard.GetText());
        }

        public void ScrollToLine(int line) { }

        public void ScrollTo(int line, int column) { }

        public double VerticalOffset { get { return 0; } }

        public TextViewPosition? GetPositionFromPoint(Point point) { return null; }

        private TextDocument GetDocument()
        {
            TextDocument document = Document;
            if (document == null) throw new InvalidOperationException("Document is null");
            return document;
        }
    }
}
