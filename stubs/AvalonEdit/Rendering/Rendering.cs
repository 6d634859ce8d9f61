// Stand-in for AvalonEdit's ICSharpCode.AvalonEdit.Rendering (not served here): the text view and
// what draws on it. Compile-only for the UI: the view lays out no visual lines, so renderers get none.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit;

namespace ICSharpCode.AvalonEdit.Rendering
{
    /// <summary>The layers of the text view, from back to front.</summary>
    public enum KnownLayer
    {
        Background,
        Selection,
        Text,
        Caret
    }

    /// <summary>Vertical positions within a visual line.</summary>
    public enum VisualYPosition
    {
        LineTop,
        TextTop,
        LineBottom,
        TextBottom,
        TextMiddle,
        LineMiddle,
        /// <summary>The middle of the line (the callers' name for LineMiddle).</summary>
        Center = LineMiddle
    }

    /// <summary>Draws behind or between the layers of a text view.</summary>
    public interface IBackgroundRenderer
    {
        void Draw(TextView textView, DrawingContext drawingContext);
    }

    /// <summary>What a text run is built from: the document, the view and the line.</summary>
    public interface ITextRunConstructionContext
    {
        TextDocument Document { get; }
        TextView TextView { get; }
    }

    /// <summary>A document line (or several folded into one) as laid out by the view.</summary>
    public sealed class VisualLine
    {
        internal VisualLine(TextView textView, DocumentLine firstDocumentLine)
        {
            TextView = textView;
            FirstDocumentLine = firstDocumentLine;
        }

        public TextView TextView { get; private set; }
        public DocumentLine FirstDocumentLine { get; private set; }
        public TextDocument Document { get { return TextView.Document; } }
        public double VisualTop { get; internal set; }
        public double Height { get; internal set; }

        /// <summary>Position of a visual column, relative to the document's top left. Compile-only:
        /// x is 0 and y follows VisualTop and Height.</summary>
        public Point GetVisualPosition(int visualColumn, VisualYPosition yPositionMode)
        {
            return new Point(0, GetYPosition(yPositionMode));
        }

        public Point GetTextLineVisualPosition(int visualColumn, VisualYPosition yPositionMode)
        {
            return new Point(0, GetYPosition(yPositionMode));
        }

        private double GetYPosition(VisualYPosition yPositionMode)
        {
            switch (yPositionMode)
            {
                case VisualYPosition.LineBottom:
                case VisualYPosition.TextBottom:
                    return VisualTop + Height;
                case VisualYPosition.LineMiddle:
                case VisualYPosition.TextMiddle:
                    return VisualTop + Height / 2;
                default:
                    return VisualTop;
            }
        }
    }

    /// <summary>Makes elements of visual lines (links, folding markers...). None are made here.</summary>
    public abstract class VisualLineElementGenerator
    {
    }

    /// <summary>A run of document lines hidden by a folding.</summary>
    public sealed class CollapsedLineSection
    {
        internal CollapsedLineSection(DocumentLine start, DocumentLine end)
        {
            Start = start;
            End = end;
        }

        public DocumentLine Start { get; private set; }
        public DocumentLine End { get; private set; }

        public void Uncollapse()
        {
            Start = null;
            End = null;
        }
    }

    /// <summary>Shows a document. Compile-only: it lays out no visual lines.</summary>
    public class TextView : FrameworkElement, IServiceProvider
    {
        private readonly System.ComponentModel.Design.ServiceContainer m_Services = new System.ComponentModel.Design.ServiceContainer();

        public object GetService(Type serviceType)
        {
            return m_Services.GetService(serviceType);
        }

        public static readonly DependencyProperty DocumentProperty =
            DependencyProperty.Register("Document", typeof(TextDocument), typeof(TextView),
                new FrameworkPropertyMetadata(OnDocumentChanged));

        private readonly ObservableCollection<IBackgroundRenderer> m_BackgroundRenderers = new ObservableCollection<IBackgroundRenderer>();
        private readonly ObservableCollection<VisualLineElementGenerator> m_ElementGenerators = new ObservableCollection<VisualLineElementGenerator>();
        private readonly ReadOnlyCollection<VisualLine> m_VisualLines = new List<VisualLine>().AsReadOnly();

        public TextDocument Document
        {
            get { return (TextDocument)GetValue(DocumentProperty); }
            set { SetValue(DocumentProperty, value); }
        }

        public event EventHandler DocumentChanged;
        public event EventHandler VisualLinesChanged;

        private static void OnDocumentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextView)d).DocumentChanged?.Invoke(d, EventArgs.Empty);
        }

        public IList<IBackgroundRenderer> BackgroundRenderers { get { return m_BackgroundRenderers; } }

        public IList<VisualLineElementGenerator> ElementGenerators { get { return m_ElementGenerators; } }

        /// <summary>Hides the lines from start to end (both included) until the section is uncollapsed.</summary>
        public CollapsedLineSection CollapseLines(DocumentLine start, DocumentLine end)
        {
            if (start == null) throw new ArgumentNullException(nameof(start));
            if (end == null) throw new ArgumentNullException(nameof(end));
            if (start.LineNumber > end.LineNumber) throw new ArgumentException("start must be a line before end");
            return new CollapsedLineSection(start, end);
        }

        public ReadOnlyCollection<VisualLine> VisualLines { get { return m_VisualLines; } }

        public Vector ScrollOffset { get; private set; }

        public double VerticalOffset { get { return ScrollOffset.Y; } }

        public void EnsureVisualLines() { }

        public void Redraw() { InvalidateVisual(); }

        public void Redraw(System.Windows.Threading.DispatcherPriority redrawPriority) { InvalidateVisual(); }

        public void Redraw(ISegment segment, System.Windows.Threading.DispatcherPriority redrawPriority) { InvalidateVisual(); }

        public void Redraw(int offset, int length, System.Windows.Threading.DispatcherPriority redrawPriority) { InvalidateVisual(); }

        private readonly ObservableCollection<object> m_LineTransformers = new ObservableCollection<object>();

        /// <summary>What transforms the visual lines (the callers put highlighting definitions here).
        /// None is run, as this stand-in lays out no visual lines.</summary>
        public IList<object> LineTransformers { get { return m_LineTransformers; } }

        public void InvalidateLayer(KnownLayer knownLayer) { InvalidateVisual(); }

        public VisualLine GetVisualLine(int documentLineNumber) { return null; }

        public VisualLine GetVisualLineFromVisualTop(double visualTop) { return null; }

        /// <summary>The rectangles (left, top, right, bottom) that a line takes in the view; none, as this
        /// stand-in lays out no visual lines.</summary>
        public IEnumerable<Rect> GetTextViewVisualPosLeftTopRight(DocumentLine line, bool extendToFullWidthAtLineEnd)
        {
            return BackgroundGeometryBuilder.GetRectsForLine(this, line, extendToFullWidthAtLineEnd);
        }

        public TextViewPosition? GetPosition(Point visualPosition) { return null; }

        public TextViewPosition? GetPositionFloor(Point visualPosition) { return null; }
    }

    /// <summary>Builds the outline of text segments. Compile-only: without visual lines it yields no rectangles.</summary>
    public static class BackgroundGeometryBuilder
    {
        public static IEnumerable<Rect> GetRectsForSegment(TextView textView, ISegment segment, bool extendToFullWidthAtLineEnd = false)
        {
            yield break;
        }

        public static IEnumerable<Rect> GetRectsForLine(TextView textView, DocumentLine line, bool extendToFullWidthAtLineEnd = false)
        {
            yield break;
        }
    }
}
