// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Editing (not served here): the text area, its
// caret, selection, margins and read-only sections. The caret and selection offsets and the
// read-only section rules are computed for real; the controls draw nothing.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Editing
{
    /// <summary>Tells where text may be inserted and which parts of a range may be deleted.</summary>
    public interface IReadOnlySectionProvider
    {
        bool CanInsert(int offset);
        IEnumerable<ISegment> GetDeletableSegments(ISegment segment);
    }

    /// <summary>The segments of a collection are read-only: nothing may be inserted strictly inside one,
    /// and a deletion keeps them.</summary>
    public class TextSegmentReadOnlySectionProvider<T> : IReadOnlySectionProvider where T : TextSegment
    {
        private readonly TextSegmentCollection<T> m_Segments;

        public TextSegmentReadOnlySectionProvider(TextDocument textDocument)
        {
            m_Segments = new TextSegmentCollection<T>(textDocument);
        }

        public TextSegmentReadOnlySectionProvider(TextSegmentCollection<T> segments)
        {
            if (segments == null) throw new ArgumentNullException(nameof(segments));
            m_Segments = segments;
        }

        public TextSegmentCollection<T> Segments { get { return m_Segments; } }

        public virtual bool CanInsert(int offset)
        {
            foreach (T segment in m_Segments.FindSegmentsContaining(offset))
            {
                if (segment.StartOffset < offset && offset < segment.EndOffset) return false;
            }
            return true;
        }

        public virtual IEnumerable<ISegment> GetDeletableSegments(ISegment segment)
        {
            if (segment == null) throw new ArgumentNullException(nameof(segment));
            int readonlyUntil = segment.Offset;
            foreach (TextSegment ts in m_Segments.FindOverlappingSegments(segment))
            {
                int start = ts.StartOffset;
                int end = start + ts.Length;
                if (start > readonlyUntil) yield return new SimpleSegment(readonlyUntil, start - readonlyUntil);
                if (end > readonlyUntil) readonlyUntil = end;
            }
            int endOffset = segment.EndOffset;
            if (readonlyUntil < endOffset) yield return new SimpleSegment(readonlyUntil, endOffset - readonlyUntil);
        }
    }

    /// <summary>Base of the margins left of the text view; it follows the view's document.</summary>
    public abstract class AbstractMargin : FrameworkElement
    {
        public static readonly DependencyProperty TextViewProperty =
            DependencyProperty.Register("TextView", typeof(TextView), typeof(AbstractMargin),
                new FrameworkPropertyMetadata(OnTextViewChanged));

        public TextView TextView
        {
            get { return (TextView)GetValue(TextViewProperty); }
            set { SetValue(TextViewProperty, value); }
        }

        public TextDocument Document { get; private set; }

        private static void OnTextViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var margin = (AbstractMargin)d;
            margin.OnTextViewChanged((TextView)e.OldValue, (TextView)e.NewValue);
        }

        protected virtual void OnTextViewChanged(TextView oldTextView, TextView newTextView)
        {
            if (oldTextView != null) oldTextView.DocumentChanged -= TextViewDocumentChanged;
            if (newTextView != null) newTextView.DocumentChanged += TextViewDocumentChanged;
            TextViewDocumentChanged(null, null);
        }

        private void TextViewDocumentChanged(object sender, EventArgs e)
        {
            TextDocument newDocument = TextView != null ? TextView.Document : null;
            TextDocument oldDocument = Document;
            if (oldDocument == newDocument) return;
            Document = newDocument;
            OnDocumentChanged(oldDocument, newDocument);
        }

        protected virtual void OnDocumentChanged(TextDocument oldDocument, TextDocument newDocument)
        {
        }
    }

    /// <summary>The margin with the line numbers. Compile-only: draws nothing.</summary>
    public class LineNumberMargin : AbstractMargin
    {
    }

    /// <summary>The caret: an offset in the document, kept in the document's range.</summary>
    public sealed class Caret
    {
        private readonly TextArea m_TextArea;
        private TextViewPosition m_Position = new TextViewPosition(1, 1);
        private TextAnchor m_Anchor;

        internal Caret(TextArea textArea)
        {
            m_TextArea = textArea;
        }

        public event EventHandler PositionChanged;

        public System.Windows.Media.Brush CaretBrush { get; set; }

        public TextViewPosition Position
        {
            get { Validate(); return m_Position; }
            set
            {
                TextDocument document = m_TextArea.Document;
                if (document != null)
                {
                    int line = Math.Max(1, Math.Min(document.LineCount, value.Line));
                    DocumentLine docLine = document.GetLineByNumber(line);
                    int column = Math.Max(1, Math.Min(docLine.Length + 1, value.Column));
                    value = new TextViewPosition(line, column, value.VisualColumn);
                }
                if (m_Position == value) return;
                m_Position = value;
                Anchor(document);
                PositionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public TextLocation Location
        {
            get { return Position.Location; }
            set { Position = new TextViewPosition(value); }
        }

        public int Line
        {
            get { return Position.Line; }
            set { Position = new TextViewPosition(value, m_Position.Column); }
        }

        public int Column
        {
            get { return Position.Column; }
            set { Position = new TextViewPosition(m_Position.Line, value); }
        }

        public int Offset
        {
            get
            {
                TextDocument document = m_TextArea.Document;
                if (document == null) return 0;
                Validate();
                return document.GetOffset(m_Position.Line, m_Position.Column);
            }
            set
            {
                TextDocument document = m_TextArea.Document;
                if (document == null) return;
                int offset = Math.Max(0, Math.Min(document.TextLength, value));
                Position = new TextViewPosition(document.GetLocation(offset));
            }
        }

        public void BringCaretToView() { }

        public void Show() { }

        // the caret moves with the edits: it rides an anchor that goes after inserted text
        private void Anchor(TextDocument document)
        {
            if (document == null) { m_Anchor = null; return; }
            m_Anchor = document.CreateAnchor(document.GetOffset(m_Position.Line, m_Position.Column));
            m_Anchor.SurviveDeletion = true;
            m_Anchor.MovementType = AnchorMovementType.AfterInsertion;
        }

        private void Validate()
        {
            TextDocument document = m_TextArea.Document;
            if (document == null || m_Anchor == null || m_Anchor.Document != document) return;
            TextLocation location = m_Anchor.Location;
            if (location.Line != m_Position.Line || location.Column != m_Position.Column)
                m_Position = new TextViewPosition(location, m_Position.VisualColumn);
        }

        internal void OnDocumentReplaced()
        {
            m_Position = new TextViewPosition(1, 1);
            Anchor(m_TextArea.Document);
        }
    }

    /// <summary>A selection: a range of the document, or none.</summary>
    public abstract class Selection
    {
        protected Selection(TextArea textArea)
        {
            TextArea = textArea;
        }

        internal TextArea TextArea { get; private set; }

        public static Selection Create(TextArea textArea, int startOffset, int endOffset)
        {
            if (textArea == null) throw new ArgumentNullException(nameof(textArea));
            if (startOffset == endOffset) return new EmptySelection(textArea);
            return new SimpleSelection(textArea, startOffset, endOffset);
        }

        public static Selection Create(TextArea textArea, ISegment segment)
        {
            if (segment == null) throw new ArgumentNullException(nameof(segment));
            return Create(textArea, segment.Offset, segment.EndOffset);
        }

        public abstract ISegment SurroundingSegment { get; }

        public abstract IEnumerable<SelectionSegment> Segments { get; }

        public virtual bool IsEmpty { get { return Length == 0; } }

        public virtual int Length { get { return SurroundingSegment == null ? 0 : SurroundingSegment.Length; } }

        public virtual string GetText()
        {
            ISegment s = SurroundingSegment;
            return s == null || TextArea.Document == null ? string.Empty : TextArea.Document.GetText(s);
        }

        public virtual bool Contains(int offset)
        {
            ISegment s = SurroundingSegment;
            return s != null && s.Offset <= offset && offset <= s.EndOffset;
        }

        public abstract void ReplaceSelectionWithText(string newText);
    }

    /// <summary>One range of a selection.</summary>
    public sealed class SelectionSegment : ISegment
    {
        public SelectionSegment(int startOffset, int endOffset)
        {
            StartOffset = Math.Min(startOffset, endOffset);
            EndOffset = Math.Max(startOffset, endOffset);
        }

        public int StartOffset { get; private set; }
        public int EndOffset { get; private set; }
        public int Length { get { return EndOffset - StartOffset; } }
        int ISegment.Offset { get { return StartOffset; } }
    }

    internal sealed class EmptySelection : Selection
    {
        public EmptySelection(TextArea textArea) : base(textArea) { }
        public override ISegment SurroundingSegment { get { return null; } }
        public override IEnumerable<SelectionSegment> Segments { get { return Enumerable.Empty<SelectionSegment>(); } }
        public override void ReplaceSelectionWithText(string newText)
        {
            TextDocument document = TextArea.Document;
            if (document == null || string.IsNullOrEmpty(newText)) return;
            int offset = TextArea.Caret.Offset;
            if (TextArea.ReadOnlySectionProvider.CanInsert(offset)) document.Insert(offset, newText);
        }
    }

    internal sealed class SimpleSelection : Selection
    {
        private readonly AnchorSegment m_Segment;

        public SimpleSelection(TextArea textArea, int startOffset, int endOffset) : base(textArea)
        {
            int start = Math.Min(startOffset, endOffset);
            int end = Math.Max(startOffset, endOffset);
            m_Segment = new AnchorSegment(textArea.Document, start, end - start);
        }

        public override ISegment SurroundingSegment { get { return m_Segment; } }
        public override IEnumerable<SelectionSegment> Segments
        {
            get { yield return new SelectionSegment(m_Segment.Offset, m_Segment.EndOffset); }
        }

        public override void ReplaceSelectionWithText(string newText)
        {
            TextDocument document = TextArea.Document;
            if (document == null) return;
            newText = newText ?? string.Empty;
            document.BeginUpdate();
            try
            {
                int insertAt = m_Segment.Offset;
                var deletable = TextArea.ReadOnlySectionProvider.GetDeletableSegments(m_Segment).ToList();
                for (int i = deletable.Count - 1; i >= 0; i--)
                {
                    ISegment s = deletable[i];
                    document.Remove(s.Offset, s.Length);
                }
                if (deletable.Count > 0) insertAt = deletable[0].Offset;
                if (newText.Length > 0 && TextArea.ReadOnlySectionProvider.CanInsert(insertAt))
                    document.Insert(insertAt, newText);
            }
            finally
            {
                document.EndUpdate();
            }
            TextArea.ClearSelection();
        }
    }

    internal sealed class NoReadOnlySections : IReadOnlySectionProvider
    {
        public static readonly NoReadOnlySections Instance = new NoReadOnlySections();
        public bool CanInsert(int offset) { return true; }
        public IEnumerable<ISegment> GetDeletableSegments(ISegment segment)
        {
            if (segment.Length > 0) yield return new SimpleSegment(segment.Offset, segment.Length);
        }
    }

    /// <summary>Command and input bindings of a text area.</summary>
    public class TextAreaInputHandler
    {
        private readonly ObservableCollection<CommandBinding> m_CommandBindings = new ObservableCollection<CommandBinding>();
        private readonly ObservableCollection<InputBinding> m_InputBindings = new ObservableCollection<InputBinding>();

        public TextAreaInputHandler(TextArea textArea)
        {
            if (textArea == null) throw new ArgumentNullException(nameof(textArea));
            TextArea = textArea;
        }

        public TextArea TextArea { get; private set; }

        public ICollection<CommandBinding> CommandBindings { get { return m_CommandBindings; } }

        public ICollection<InputBinding> InputBindings { get { return m_InputBindings; } }
    }

    /// <summary>The default input handler of a text area: its editing bindings, among others.</summary>
    public class TextAreaDefaultInputHandler : TextAreaInputHandler
    {
        public TextAreaDefaultInputHandler(TextArea textArea) : base(textArea)
        {
            Editing = new TextAreaInputHandler(textArea);
            Caret = new TextAreaInputHandler(textArea);
        }

        public TextAreaInputHandler Editing { get; private set; }

        public TextAreaInputHandler Caret { get; private set; }
    }

    /// <summary>The editing area: document, text view, caret, selection and margins. Compile-only for the UI.</summary>
    public class TextArea : Control
    {
        public static readonly DependencyProperty DocumentProperty =
            TextView.DocumentProperty.AddOwner(typeof(TextArea), new FrameworkPropertyMetadata(OnDocumentChanged));

        public static readonly DependencyProperty SelectionBrushProperty =
            DependencyProperty.Register("SelectionBrush", typeof(System.Windows.Media.Brush), typeof(TextArea));

        private readonly TextView m_TextView = new TextView();
        private readonly ObservableCollection<UIElement> m_LeftMargins = new ObservableCollection<UIElement>();
        private readonly Caret m_Caret;
        private readonly TextAreaDefaultInputHandler m_DefaultInputHandler;
        private Selection m_Selection;
        private IReadOnlySectionProvider m_ReadOnlySectionProvider = NoReadOnlySections.Instance;

        public TextArea()
        {
            m_Caret = new Caret(this);
            m_DefaultInputHandler = new TextAreaDefaultInputHandler(this);
            m_Selection = new EmptySelection(this);
        }

        public TextDocument Document
        {
            get { return (TextDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public event EventHandler DocumentChanged;
        public event EventHandler SelectionChanged;
        public event TextCompositionEventHandler TextEntering;

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var area = (TextArea)d;
            area.m_TextView.Document = (TextDocument)e.NewValue;
            area.m_Selection = new EmptySelection(area);
            area.m_Caret.OnDocumentReplaced();
            area.DocumentChanged?.Invoke(area, EventArgs.Empty);
        }

        public TextView TextView { get { return m_TextView; } }

        public TextAreaDefaultInputHandler DefaultInputHandler { get { return m_DefaultInputHandler; } }

        public System.Windows.Media.Brush SelectionBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(SelectionBrushProperty); }
            set { SetValue(SelectionBrushProperty, value); }
        }

        /// <summary>The foreground of selected text; null keeps the text's own colours.</summary>
        public System.Windows.Media.Brush SelectionForeground { get; set; }

        /// <summary>The corner radius of the selection.</summary>
        public double SelectionCornerRadius { get; set; }

        public Caret Caret { get { return m_Caret; } }

        public ObservableCollection<UIElement> LeftMargins { get { return m_LeftMargins; } }

        public TextEditorOptions Options { get; set; }

        public Selection Selection
        {
            get { return m_Selection; }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                if (value.TextArea != this) throw new ArgumentException("Cannot use a Selection instance that belongs to another text area.");
                m_Selection = value;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void ClearSelection()
        {
            Selection = new EmptySelection(this);
        }

        public IReadOnlySectionProvider ReadOnlySectionProvider
        {
            get { return m_ReadOnlySectionProvider; }
            set
            {
                if (value == null) throw new ArgumentNullException(nameof(value));
                m_ReadOnlySectionProvider = value;
            }
        }

        // types text at the caret, replacing the selection, as a key press would
        internal void PerformTextInput(string text)
        {
            if (Document == null || string.IsNullOrEmpty(text)) return;
            Document.BeginUpdate();
            try
            {
                Selection.ReplaceSelectionWithText(text);
            }
            finally
            {
                Document.EndUpdate();
            }
        }
    }
}
