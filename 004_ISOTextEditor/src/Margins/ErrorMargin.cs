/*
 * Draws an editor side margin that fills its width with a background brush and paints a red bar
 * beside each line that has an analyzer result or an editor error. Markers are kept as text
 * anchors so they follow their lines through edits until a new analysis result arrives. The margin
 * listens to the program editor's property changes while it is loaded and to the text view's
 * visual-line changes, and either event triggers a repaint. On each paint it compares its cached
 * result with the editor's current one and rebuilds the anchor list only when they differ.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Errors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using System.Windows.Documents;
using Singletons;

namespace ISOTextEditor.Margins
{
    /// <summary>
    /// Left margin to show errors for lines.
    /// </summary>
    public class ErrorMargin : AbstractMargin
    {
        #region Properties

        /// <summary>
        /// Editor that supplies the analysis results, error list and change notifications; only the
        /// three-argument constructor sets it.
        /// </summary>
        ProgramEditor m_ProgramEditor;
        /// <summary>
        /// Result the anchors were last built from; OnRender compares it with the editor's current
        /// result to decide whether to rebuild.
        /// </summary>
        ISOTextEditor.Data.IsoAnalyzerResult m_LastResult;
        /// <summary>
        /// One anchor per marker, sitting at a line start or at an error position; anchors move
        /// with edits and report IsDeleted once their text is removed.
        /// </summary>
        List<TextAnchor> m_Anchors = new List<TextAnchor>();

        public double MarginWidth { get; set; }
        public SolidColorBrush Brush { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Create a new ErrorMargin. Empty ctor.
        /// </summary>
        public ErrorMargin()
        {
            MarginWidth = EmbeddedIntReader.ReadDouble(5536);
            Brush = Brushes.Black;
        }
        public ErrorMargin(double _Width, SolidColorBrush _Brush, ProgramEditor _ProgramEditor)
        {
            MarginWidth = _Width;
            Brush = _Brush;
            m_ProgramEditor = _ProgramEditor;
            // Subscribing on Loaded and unsubscribing on Unloaded keeps the editor's event from
            // holding onto a margin that is no longer shown.
            Loaded += new RoutedEventHandler(ErrorMargin_Loaded);
            Unloaded += new RoutedEventHandler(ErrorMargin_Unloaded);
        }
        
        private void ErrorMargin_Loaded(object _Sender, RoutedEventArgs _E)
        {
            m_ProgramEditor.PropertyChanged += new PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
        }
        private void ErrorMargin_Unloaded(object _Sender, RoutedEventArgs _E)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added on Loaded.
            m_ProgramEditor.PropertyChanged -= new PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
        }
        
        private void m_ProgramEditor_PropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            // Only the one property whose name matches the embedded string causes a repaint; other
            // editor changes are ignored.
            if (_E.PropertyName == EmbeddedStringReader.ReadString(769))
            {
                InvalidateVisual();
            }
        }
        #endregion

        #region HitTestCore
        protected override HitTestResult HitTestCore(PointHitTestParameters _HitTestParameters)
        {
            // Every point inside the margin counts as a hit, so it receives mouse input even over
            // the plain background.
            return new PointHitTestResult(this, _HitTestParameters.HitPoint);
        }
        #endregion
        
        /// <summary>
        /// Measures the desired size for the editor margin.
        /// </summary>
        /// <param name="_AvailableSize">The available size.</param>
        /// <returns>
        /// The desired size of the margin.
        /// </returns>
        protected override Size MeasureOverride(Size _AvailableSize)
        {
            return new Size(this.MarginWidth, 20);
        }

        private void UpdateLinesAnchors(ProgramEditor _Editor)
        {
            // The list is cleared first, so if the editor's result is null the margin shows no
            // markers, and the error positions are skipped as well.
            m_Anchors.Clear();
            if (_Editor.LastResult != null)
            {
                foreach (Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException _Ex in _Editor.LastResult.Results)
                {
                    int _Line = _Ex.LineNumber.Value;
                    // Entries outside the document's lines (1 to the line count) are skipped
                    // rather than passed to GetLineByNumber.
                    if (_Line < 1 || _Line > this.TextView.Document.Lines.Count)
                        continue;
                    // The anchor is placed at the start offset of the reported line, so it keeps
                    // marking that line as text above it is inserted or deleted.
                    m_Anchors.Add(this.TextView.Document.CreateAnchor(this.TextView.Document.GetLineByNumber(_Line).Offset));
                }
                foreach (ErrorBase _Ex in _Editor.Errors)
                {
                    // Editor errors already carry an anchor for their position, and it is reused
                    // here.
                    m_Anchors.Add(_Ex.Position);
                }
            }
            // The cache is updated even when the result is null, so a later non-null result is
            // recognised as new.
            m_LastResult = _Editor.LastResult;
        }

        /// <summary>
        /// Draws the content of the margin.
        /// </summary>
        /// <param name="_DrawingContext">The drawing context.</param>
        protected override void OnRender(DrawingContext _DrawingContext)
        {
            // At widths of 10 or less nothing is drawn, the background included.
            if (this.MarginWidth > 10)
            {
                base.OnRender(_DrawingContext);
                Rect _Main = new Rect(0, 0, this.MarginWidth, this.DesiredSize.Height);
                _DrawingContext.DrawRectangle(this.Brush, null, _Main);
                if (m_LastResult != m_ProgramEditor.LastResult)
                {
                    UpdateLinesAnchors(m_ProgramEditor);
                }
                foreach (TextAnchor _Anchor in m_Anchors)
                {
                    if (_Anchor.IsDeleted)
                        continue;
                    int _Line = _Anchor.Line;
                    // An anchor's line can exceed the current line count after edits, and such
                    // anchors are skipped.
                    if (_Line <= this.TextView.Document.Lines.Count)
                    {
                        DocumentLine _LogicDocument = this.TextView.Document.GetLineByNumber(_Line);
                        // GetVisualLine returns null for lines that are not built, such as those
                        // scrolled out of view, so only visible lines get a marker.
                        VisualLine _VisualLine = this.TextView.GetVisualLine(_LogicDocument.LineNumber);
                        if (_VisualLine != null)
                        {
                            Point _LocalePoint = _VisualLine.GetTextLineVisualPosition(EmbeddedIntReader.ReadInt32(5488), VisualYPosition.TextTop);

                            // The visual position is in document coordinates, so the vertical
                            // offset is subtracted to place the bar relative to the scrolled view.
                            Rect _R = new Rect(0, _LocalePoint.Y - TextView.VerticalOffset, this.MarginWidth - 2, EmbeddedIntReader.ReadDouble(5512));
                            // Inflating by 1 on every side grows the bar by 2 in each direction;
                            // with a margin width of 12 the 10-wide rectangle at x 0 becomes 12
                            // wide starting at x -1.
                            _R.Inflate(1, 1);
                            _DrawingContext.DrawRectangle(new SolidColorBrush(Colors.Red), null, _R); // Fill
                        }
                    }
                }
            }
        }

        #region Activate/Dispose Pattern

        /// <summary>
        /// Activates the line number margin.
        /// </summary>
        protected override void OnTextViewChanged(TextView _OldTextView, TextView _NewTextView)
        {
            // The handler is detached from the old view before attaching to the new one, so
            // repaints only follow the view currently in use.
            if (_OldTextView != null)
            {
                _OldTextView.VisualLinesChanged -= new EventHandler(TextView_VisualLinesChanged);
            }
            base.OnTextViewChanged(_OldTextView, _NewTextView);
            if (_NewTextView != null)
            {
                _NewTextView.VisualLinesChanged += new EventHandler(TextView_VisualLinesChanged);
            }
            InvalidateVisual();
        }

        void TextView_VisualLinesChanged(object _Sender, EventArgs _E)
        {
            // Scrolling, folding and edits rebuild visual lines, so repainting here keeps the bars
            // aligned with the text.
            InvalidateVisual();
        }


        /// <summary>
        /// Frees the managed and unmanaged resources (see <see cref="M:System.IDisposable.Dispose" />).
        /// </summary>
        public void Dispose()
        {
            // Every handler attached elsewhere in the class is detached here, so the editor and
            // the text view no longer reference the margin.
            if (this.TextView != null)
            {
                this.TextView.VisualLinesChanged -= new EventHandler(TextView_VisualLinesChanged);
            }
            Loaded -= new RoutedEventHandler(ErrorMargin_Loaded);
            Unloaded -= new RoutedEventHandler(ErrorMargin_Unloaded);
            m_ProgramEditor.PropertyChanged -= new PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
        }
        #endregion
    }
}
