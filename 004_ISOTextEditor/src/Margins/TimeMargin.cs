/*
 * Draws a margin beside a code editor: for each synchronized step, each operation gets a coloured
 * bar over its visible lines with its time printed, and per-line times can be shown as well. The
 * mouse position is mapped back to an operation, which is raised through the OperationMouseOver
 * and OperationClick events. Each render first calls UpdateSteps to refresh a cached list of
 * steps, then turns operation offsets into line numbers and then into on-screen visual lines.
 * Redraws are requested when settings change, when the editor's SelectedStep changes, and when the
 * text view's visual lines change. Event hooks are attached in the constructor, in Loaded and in
 * OnTextViewChanged, and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Editing;
using System.Windows.Input;
using System.ComponentModel;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.DNCLib.Part.Data;
using ISOTextEditor.Data;
using ISOTextEditor.Settings;

namespace ISOTextEditor.Margins {
    public partial class TimeMargin : AbstractMargin {

        private ProgramEditor m_ProgramEditor;
        private TextEditorSettings m_TextEditorSettings;
        private ISOProgramEditor m_IsoProgramEditor;
        /// <summary>
        /// Snapshot of every editor's step list, keyed by editor, taken at the last rebuild;
        /// UpdateSteps compares it with the live lists to decide whether m_Steps is stale.
        /// </summary>
        private Dictionary<ProgramEditor, List<ProgramEditor.SynchronizedStep>> m_LastSteps;
        /// <summary>
        /// Steps of m_ProgramEditor only, which OnRender walks to draw operation bars.
        /// </summary>
        private List<ProgramEditor.SynchronizedStep> m_Steps;
        /// <summary>
        /// Full width requested at construction, restored whenever critical paths are marked;
        /// otherwise the margin shrinks to 12.
        /// </summary>
        private double m_DefaultMargin;

        public TimeMargin() {
            Width = 42.0;
            m_DefaultMargin = Width;
            Background = new SolidColorBrush();
        }

        /// <summary>
        /// The Width set first is replaced at the end of this constructor: with MarkCriticalPaths
        /// off the margin starts at 12 even though _Width was passed.
        /// </summary>
        public TimeMargin(double _Width, System.Windows.Media.SolidColorBrush _Brush, ISOProgramEditor _IsoProgramEditor, ProgramEditor _ProgramEditor, TextEditorSettings _Settings) {
            m_Steps = new List<ProgramEditor.SynchronizedStep>();
            m_LastSteps = new Dictionary<ProgramEditor, List<ProgramEditor.SynchronizedStep>>();
            m_DefaultMargin = _Width;
            Width = _Width;
            Background = _Brush;
            m_ProgramEditor = _ProgramEditor;
            m_TextEditorSettings = _Settings;
            m_IsoProgramEditor = _IsoProgramEditor;
            CriticalPathColor = m_TextEditorSettings.SyncCriticalPathMarkColor;
            Width = m_TextEditorSettings.MarkCriticalPaths ? m_DefaultMargin : 12.0;

            // Editor and settings PropertyChanged handlers are attached in Loaded and detached in
            // Unloaded, so they are active only while the margin is in the visual tree.
            Loaded += new RoutedEventHandler(TimeMargin_Loaded);
            Unloaded += new RoutedEventHandler(TimeMargin_Unloaded);

            MouseDown += new MouseButtonEventHandler(TimeMargin_MouseDown);
            MouseMove += new System.Windows.Input.MouseEventHandler(TimeMargin_MouseMove);
            MouseLeave += new System.Windows.Input.MouseEventHandler(TimeMargin_MouseLeave);
        }

        public Color CriticalPathColor { get; set; }

        public double MarginWidth { get; set; }

        public System.Windows.Media.SolidColorBrush Brush { get; set; }

        public TextEditorSettings Settings {
            get {
                return m_TextEditorSettings;
            }
            set {
                m_TextEditorSettings = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Raises OperationMouseOver with a null operation through the same explicit conversion
        /// used for real operations, signalling that nothing is under the pointer.
        /// </summary>
        void TimeMargin_MouseLeave(object _Sender, System.Windows.Input.MouseEventArgs _E) {
            if (OperationMouseOver != null) {
                OperationMouseOver(this, (OperationEventArgs)(Operation)null);
            }
        }

        /// <summary>
        /// Raised on every move, including when no operation is found, so a listener receives null
        /// as the pointer leaves an operation's lines.
        /// </summary>
        void TimeMargin_MouseMove(object _Sender, System.Windows.Input.MouseEventArgs _E) {
            var operation = GetOperationUnderMouse(_E);
            if (OperationMouseOver != null) {
                OperationMouseOver(this, (OperationEventArgs)operation);
            }
        }

        /// <summary>
        /// Click is raised only when an operation was actually found under the pointer.
        /// </summary>
        void TimeMargin_MouseDown(object _Sender, System.Windows.Input.MouseButtonEventArgs _E) {
            var operation = GetOperationUnderMouse(_E);
            if (operation != null && OperationClick != null) {
                OperationClick(this, (OperationEventArgs)operation);
            }
        }

        /// <summary>
        /// Maps the mouse to an operation. The line number under the mouse is looked up, and the
        /// start offset of that line is matched against each operation's offset range. The first
        /// operation in program order that contains it wins. Any exception gives null.
        /// </summary>
        private Operation GetOperationUnderMouse(System.Windows.Input.MouseEventArgs _E) {
            Operation operation = null;
            try {
                var mousePoint = _E.GetPosition(this);
                // GetPosition gives no value when the point lies outside any text line, for
                // example below the last line, and then null is returned.
                TextViewPosition? positionInText = m_ProgramEditor.TextArea.TextView.GetPosition(mousePoint);

                if (positionInText.HasValue) {
                    var position = positionInText.Value.Line;
                    // Keeps position within the document's line count.
                    if (position <= m_ProgramEditor.Document.LineCount) {
                        // The line's start offset is compared with StartLine and EndLine, which
                        // OnRender also treats as character offsets; a line matches when its first
                        // character falls inside an operation's inclusive range.
                        var currentLine = m_ProgramEditor.Document.GetLineByNumber(position).Offset;
                        foreach (var op in m_ProgramEditor.Program.Operations) {
                            if (op.StartLine <= currentLine) {
                                if (op.EndLine >= currentLine) {
                                    operation = op;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception) { }
            return operation;
        }

        public event EventHandler<OperationEventArgs> OperationMouseOver;

        public event EventHandler<OperationEventArgs> OperationClick;

        void TimeMargin_Loaded(object _Sender, RoutedEventArgs _E) {
            m_ProgramEditor.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
            m_TextEditorSettings.PropertyChanged += new PropertyChangedEventHandler(m_TextEditorSettings_PropertyChanged);
        }

        void TimeMargin_Unloaded(object _Sender, RoutedEventArgs _E) {
            m_ProgramEditor.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
            m_TextEditorSettings.PropertyChanged -= new PropertyChangedEventHandler(m_TextEditorSettings_PropertyChanged);
        }

        /// <summary>
        /// Handles four setting names; any other property change is ignored and causes no redraw.
        /// </summary>
        void m_TextEditorSettings_PropertyChanged(object _Sender, PropertyChangedEventArgs _E) {
            if (_E.PropertyName == "SyncCriticalPathMarkColor") {
                CriticalPathColor = (_Sender as TextEditorSettings).SyncCriticalPathMarkColor;
                InvalidateVisual();
                return;
            }
            if (_E.PropertyName == "MarkCriticalPaths") {
                // Toggles between the full width and a 12-unit strip; OnRender skips all drawing
                // when ActualWidth is 12 or less.
                Width = (_Sender as TextEditorSettings).MarkCriticalPaths ? m_DefaultMargin : 12.0;
                InvalidateVisual();
                return;
            }
            if (_E.PropertyName == "SyncOptimalPathMarkColor") {
                InvalidateVisual();
                return;
            }
            if (_E.PropertyName == "SyncTimeColor") {
                InvalidateVisual();
                return;
            }
        }

        void m_ProgramEditor_PropertyChanged(object _Sender, System.ComponentModel.PropertyChangedEventArgs _E) {
            if (_E.PropertyName == "SelectedStep") {
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Reports every point inside the margin as a hit, whatever was drawn there, so mouse
        /// events arrive over empty background too.
        /// </summary>
        protected override HitTestResult HitTestCore(System.Windows.Media.PointHitTestParameters _HitTestParameters) {
            return new PointHitTestResult(this, _HitTestParameters.HitPoint);
        }

        /// <summary>
        /// Keeps the current width and asks for a fixed height of 42; the actual height comes from
        /// the layout the margin is placed in.
        /// </summary>
        protected override System.Windows.Size MeasureOverride(System.Windows.Size _AvailableSize) {
            return new Size(this.ActualWidth, 42.0);
        }

        /// <summary>
        /// Rebuilds the cache when it is empty, or when any editor's step count differs from its
        /// snapshot or a snapshotted step is missing from the live list. Example: if another editor
        /// grows from 3 to 4 steps, the counts differ and both m_Steps and the snapshot are
        /// rebuilt, even though only m_ProgramEditor's steps are drawn.
        /// </summary>
        private void UpdateSteps() {
            bool update = false;
            if (m_LastSteps == null || m_LastSteps.Count == 0) {
                update = true;
            }
            else {
                foreach (var pair in m_LastSteps) {
                    if (pair.Key.Steps.Count != pair.Value.Count) {
                        update = true;
                        break;
                    }
                    foreach (var step in pair.Value) {
                        if (!pair.Key.Steps.Contains(step)) {
                            update = true;
                            break;
                        }
                    }
                    if (update) {
                        break;
                    }
                }
            }
            if (update) {
                m_LastSteps.Clear();
                m_Steps.Clear();
                // With m_ProgramEditor.Steps null, both collections stay empty, so the next call
                // rebuilds again.
                if (m_ProgramEditor.Steps != null) {
                    foreach (ProgramEditor.SynchronizedStep step in m_ProgramEditor.Steps) {
                        m_Steps.Add(step);
                    }
                    foreach (var programEditor in m_IsoProgramEditor.ProgramEditors) {
                        // ToList copies the list, so later changes to an editor's Steps show up as
                        // differences against this snapshot.
                        m_LastSteps.Add(programEditor, programEditor.Steps.ToList());
                    }
                }
            }
        }

        protected override void OnRender(System.Windows.Media.DrawingContext _DrawingContext) {

            System.Windows.Rect rect = new Rect();
            var foreground = new SolidColorBrush(Color.FromArgb(255, 0x4A, 0x28, 0x10));
            var foreColor = new SolidColorBrush(Color.FromArgb(255, 0x00, 0x65, 0xF6));
            var backgroundCritical = new SolidColorBrush(Color.FromArgb(255, 0xFF, 0xA3, 0x09));
            var backColor = new SolidColorBrush(Color.FromArgb(255, 0xB7, 0xFF, 0x6B));
            // Width is reapplied on every render from the current setting, so a change made before
            // the handler runs still takes effect here.
            this.Width = Settings.MarkCriticalPaths ? m_DefaultMargin : 12;
            if (ActualWidth > 12) {
                base.OnRender(_DrawingContext);
                var height = this.RenderSize.Height;
                _DrawingContext.DrawRectangle(Background, null, new Rect(0, 0, ActualWidth, height));

                TextView textView = TextView;

                UpdateSteps();
                // A step is drawn only when both of its anchors still exist in the document and
                // its program has a nonzero total time.
                foreach (var step in m_Steps) {

                    if (!step.StartAnchor.IsDeleted) {
                        if (!step.EndAnchor.IsDeleted) {
                            if (step.Program != null) {
                                if (step.Program.TotalTime != 0) {
                                    foreach (Obnotec.DNCLib.Part.Data.Operation operation in step.Operations) {
                                        // StartLine and EndLine are used as character offsets
                                        // here; operations reaching past the document's end are
                                        // skipped so GetLineByOffset gets a valid offset.
                                        if (operation.StartLine < m_ProgramEditor.Document.TextLength) {

                                            if (operation.EndLine <= m_ProgramEditor.Document.TextLength) {
                                                int firstLine = m_ProgramEditor.Document.GetLineByOffset(operation.StartLine).LineNumber;
                                                if (firstLine < step.StartAnchor.Line) {
                                                    firstLine = step.StartAnchor.Line;
                                                }
                                                int lastLine = m_ProgramEditor.Document.GetLineByOffset(operation.EndLine).LineNumber;
                                                if (lastLine > step.EndAnchor.Line) {
                                                    lastLine = step.EndAnchor.Line;
                                                }
                                                int startLine = firstLine;
                                                int endLine = lastLine;
                                                VisualLine vlStart = null;
                                                while (vlStart == null && startLine <= endLine) {
                                                    vlStart = textView.GetVisualLine(startLine);
                                                    if (vlStart == null) {
                                                        startLine += 1;
                                                    }
                                                }
                                                VisualLine vlEnd = null;
                                                while (vlEnd == null && startLine <= endLine) {
                                                    vlEnd = textView.GetVisualLine(endLine);
                                                    if (vlEnd == null) {
                                                        endLine -= 1;
                                                    }
                                                }
                                                if (vlStart != null && vlEnd != null) {
                                                    System.Windows.Media.Brush b1 = null;
                                                    System.Windows.Media.Brush otherBrush = null;
                                                    // The operation under the caret is filled with
                                                    // CriticalPathColor, but only while the editor has
                                                    // keyboard focus; the caret must lie in the
                                                    // half-open offset range from StartLine to EndLine.
                                                    if (m_ProgramEditor.IsKeyboardFocusWithin
                                                        && m_ProgramEditor.CaretOffset >= operation.StartLine
                                                        && m_ProgramEditor.CaretOffset < operation.EndLine) {
                                                        b1 = new SolidColorBrush(CriticalPathColor);
                                                        otherBrush = (step.Program.IsMachining) ? foreColor : backColor;
                                                    }
                                                    else {
                                                        // Outside the caret case, IsMachining picks the fill
                                                        // and outline pair; the outline colour depends only
                                                        // on IsMachining in both branches.
                                                        b1 = (step.Program.IsMachining) ? foreground : backgroundCritical;
                                                        otherBrush = (step.Program.IsMachining) ? foreColor : backColor;
                                                    }
                                                    // VisualTop is measured from the top of the
                                                    // document, so subtracting VerticalOffset turns it
                                                    // into margin coordinates. The bar runs from the top
                                                    // of the first visible line to the top of the last
                                                    // visible line, inset 8 on the left.
                                                    _DrawingContext.DrawRectangle(b1, new Pen(otherBrush, 4), new Rect(8, vlStart.VisualTop - TextView.VerticalOffset, ActualWidth - 12, vlEnd.VisualTop - vlStart.VisualTop));
                                                    double time = operation.Time;
                                                    Typeface typeface = new Typeface(new FontFamily("Verdana"), FontStyles.Normal, FontWeights.Bold, FontStretches.Normal);
                                                    FormattedText formattedText = new FormattedText(time.ToString("", System.Globalization.CultureInfo.CurrentUICulture) + "", System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.RightToLeft, typeface, 10, new SolidColorBrush(Colors.White));
                                                    formattedText.TextAlignment = TextAlignment.Center;
                                                    formattedText.MaxTextWidth = ActualWidth - 10;
                                                    // The time label is drawn only when the operation's
                                                    // clamped last line is on screen, placed one line
                                                    // height above that line's top.
                                                    if (endLine == lastLine) {
                                                        _DrawingContext.DrawText(formattedText, new System.Windows.Point(1, vlEnd.VisualTop - TextView.VerticalOffset - vlEnd.Height));
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Per-line times: LinesTime keys are used as line numbers, and only lines with a
                // positive time that are laid out on screen get a marker.
                if (m_TextEditorSettings.ShowTimes) {
                    foreach (var linetime in m_ProgramEditor.LinesTime) {
                        if (linetime.Value.Time > 0) {
                            VisualLine vl = TextView.GetVisualLine(linetime.Key);
                            if (vl != null) {
                                Point p = vl.GetVisualPosition(0, ICSharpCode.AvalonEdit.Rendering.VisualYPosition.LineTop);
                                // Inflate(-5, 0) moves the left edge in by 5 and narrows the width
                                // by 10. Example: with ActualWidth 42 the strip starts at x 10, is
                                // 32 wide and 5 high at the line's top.
                                rect = new Rect(5, p.Y - TextView.VerticalOffset, ActualWidth, 5);
                                rect.Inflate(-5, 0);
                                if (m_IsoProgramEditor.MasterProgramEditor != null) {
                                    // The strip is filled only for the line holding the master
                                    // editor's caret, compared by line number across editors; the
                                    // other lines still get their time text.
                                    if (m_IsoProgramEditor.MasterProgramEditor.Document.GetLineByOffset(m_IsoProgramEditor.MasterProgramEditor.CaretOffset).LineNumber == linetime.Key) {
                                        _DrawingContext.DrawRectangle(new SolidColorBrush(m_TextEditorSettings.SyncOptimalPathMarkColor), null, rect);
                                    }
                                }
                                double time = linetime.Value.Time;
                                Typeface typeface = new Typeface(new FontFamily("Verdana"), FontStyles.Normal, FontWeights.Bold, FontStretches.Normal);
                                // Font size is SyncTimeSize minus 10; for example, a setting of 22
                                // draws the time at size 12, in black.
                                FormattedText formattedText = new FormattedText(time.ToString("") + "", System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.RightToLeft, typeface, m_TextEditorSettings.SyncTimeSize - 10, Brushes.Black);
                                formattedText.TextAlignment = TextAlignment.Center;
                                _DrawingContext.DrawText(formattedText, new System.Windows.Point(ActualWidth - 12, p.Y - TextView.VerticalOffset));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the VisualLinesChanged hook from the old text view to the new one, so scrolling or
        /// relayout in the current view triggers a redraw.
        /// </summary>
        protected override void OnTextViewChanged(ICSharpCode.AvalonEdit.Rendering.TextView _OldTextView, ICSharpCode.AvalonEdit.Rendering.TextView _NewTextView) {
            if (_OldTextView != null) {
                _OldTextView.VisualLinesChanged -= new EventHandler(TextView_VisualLinesChanged);
            }
            base.OnTextViewChanged(_OldTextView, _NewTextView);
            if (_NewTextView != null) {
                _NewTextView.VisualLinesChanged += new EventHandler(TextView_VisualLinesChanged);
            }
            InvalidateVisual();
        }

        private void TextView_VisualLinesChanged(object _Sender, EventArgs _E) {
            InvalidateVisual();
        }

        /// <summary>
        /// Removing a newly created delegate works because delegate equality compares target and
        /// method, so each handler added earlier is found and detached.
        /// </summary>
        public void Dispose() {
            if (this.TextView != null) {
                this.TextView.VisualLinesChanged -= new EventHandler(TextView_VisualLinesChanged);
            }
            Loaded -= new RoutedEventHandler(TimeMargin_Loaded);
            Unloaded -= new RoutedEventHandler(TimeMargin_Unloaded);
            MouseDown -= new MouseButtonEventHandler(TimeMargin_MouseDown);
            MouseMove -= new System.Windows.Input.MouseEventHandler(TimeMargin_MouseMove);
            MouseLeave -= new System.Windows.Input.MouseEventHandler(TimeMargin_MouseLeave);
            m_ProgramEditor.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(m_ProgramEditor_PropertyChanged);
            this.m_TextEditorSettings.PropertyChanged -= new PropertyChangedEventHandler(m_TextEditorSettings_PropertyChanged);
        }
    }
}
