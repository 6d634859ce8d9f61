/*
 * Paints a patterned underline under each ISO analyzer error and Synchro error, and optionally
 * under each warning, in an AvalonEdit text view. On every Draw call the renderer first brings its
 * cached entries in line with the editor's current results through the Update methods. It then
 * walks the cached entries and strokes a band along the bottom of every rectangle that each
 * segment covers. ISO results become pairs of text anchors keyed by the exception, while Synchro
 * entries already carry their own anchor and length and are kept as they are. The caches persist
 * between draws and are rebuilt only when the set of reported items changes.
 */
#region

using ICSharpCode.AvalonEdit.Document;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using ISOTextEditor.Errors;
using TISIS.Localization;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.EventLogger;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using ISOTextEditor.Data;
using Canvas = System.Windows.Controls.Canvas;
using ISOTextEditor.Settings;

#endregion

namespace ISOTextEditor.Renderers
{
    public class HighlightISOAnalyzerErrorsRenderer : BackgroundRendererBase
    {
        #region Fields

        /// <summary>
        /// Cached start and end anchors for each ISO error. Because a TextAnchor moves with edits,
        /// an underline stays on the same text while the user types, until the reported set changes
        /// and the cache is rebuilt from the analyzer's offsets.
        /// </summary>
        private readonly Dictionary<ISOAnalyzerException, Tuple<TextAnchor, TextAnchor>> m_ISOErrorsAnchors;
        /// <summary>
        /// Same as the error cache, for ISO warnings; it is filled only while DisplayWarning is
        /// true.
        /// </summary>
        private readonly Dictionary<ISOAnalyzerException, Tuple<TextAnchor, TextAnchor>> m_ISOWarningsAnchors;
        /// <summary>
        /// Copies of the Synchro error and warning lists. Each ErrorBase brings its own Anchor and
        /// Length, so no anchors are created for these.
        /// </summary>
        private readonly List<ErrorBase> m_SynchroErrorsAnchors;
        private readonly List<ErrorBase> m_SynchroWarningsAnchors;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// All caches start empty, so the first Draw with a non-empty result finds a mismatch and
        /// builds them.
        /// </summary>
        public HighlightISOAnalyzerErrorsRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings) : base(_Settings)
        {
            ProgramEditor = _ProgramEditor;
            m_ISOErrorsAnchors = new Dictionary<ISOAnalyzerException, Tuple<TextAnchor, TextAnchor>>();
            m_ISOWarningsAnchors = new Dictionary<ISOAnalyzerException, Tuple<TextAnchor, TextAnchor>>();
            m_SynchroErrorsAnchors = new List<ErrorBase>();
            m_SynchroWarningsAnchors = new List<ErrorBase>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// When null, Draw paints nothing. It also supplies the Document used to create anchors and
        /// to bound offsets.
        /// </summary>
        public ProgramEditor ProgramEditor { get; set; }

        public override KnownLayer Layer => KnownLayer.Text;

        /// <summary>
        /// False by default. While false, Draw returns after the error passes and no warning is
        /// cached or drawn.
        /// </summary>
        public bool DisplayWarning { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Errors are drawn first in red. Then, if DisplayWarning is set, warnings are drawn in
        /// dark orange with the same pattern. Each pass checks its source collection for null,
        /// refreshes its cache, and skips entries whose anchors were deleted by edits or whose
        /// start line is not the first document line of any visual line. It then strokes a 2-unit
        /// band at the bottom of each rectangle the segment occupies.
        /// </summary>
        public override void Draw(TextView textView, DrawingContext drawingContext)
        {
            //Crear el dibujo del error
            var imageColor = Brushes.Red;
            //Cruz horizontal
            var horizontalCross = new Canvas();
            var horizontalCrossChildren = horizontalCross.Children;
            var horizontalCrossLineOne = new Line
            {
                X1 = 0.0,
                Y1 = 3.0,
                X2 = 3.0,
                Y2 = 6.0,
            };
            horizontalCrossLineOne.Stroke = imageColor;
            horizontalCrossChildren.Add(horizontalCrossLineOne);

            var horizontalCrossLineTwo = new Line
            {
                X1 = 3.0,
                Y1 = 6.0,
                X2 = 6.0,
                Y2 = 3.0
            };
            horizontalCrossLineTwo.Stroke = imageColor;
            horizontalCrossChildren.Add(horizontalCrossLineTwo);
            //ImageTest Drawing
            GeometryDrawing imageGeometryDrawing;
            {
                imageGeometryDrawing = new GeometryDrawing();

                // Brush fills the geometry and Pen strokes it; line geometries enclose no area, so
                // the 1-unit pen is what shows in the tile.
                imageGeometryDrawing.Brush = imageColor;
                imageGeometryDrawing.Pen = new Pen(imageColor, 1);
                //Group
                {
                    // A plus sign: a horizontal line at y 3 and a vertical one at x 3, crossing at
                    // the tile centre (3,3) of the 6×6 tile.
                    var geometryGroup = new GeometryGroup();
                    //Horizontal Cross
                    {
                        var lineGeometry = new LineGeometry();
                        lineGeometry.StartPoint = new Point(0, 3);
                        lineGeometry.EndPoint = new Point(6, 3);
                        geometryGroup.Children.Add(lineGeometry);
                    }
                    //Vertical cross
                    {
                        var lineGeometry = new LineGeometry();
                        lineGeometry.StartPoint = new Point(3, 0);
                        lineGeometry.EndPoint = new Point(3, 6);
                        geometryGroup.Children.Add(lineGeometry);
                    }

                    imageGeometryDrawing.Geometry = geometryGroup;
                }
            }

            // Repeats the 6×6 cross drawing every 6 units in absolute coordinates. A transform is
            // pushed before each line, so the tiling restarts at the left edge of every rectangle.
            var aBrush = new DrawingBrush();
            aBrush.TileMode = TileMode.Tile;
            aBrush.Viewport = new Rect(0, 0, 6, 6);
            aBrush.ViewportUnits = BrushMappingMode.Absolute;
            aBrush.Viewbox = new Rect(0, 0, 6, 6);
            aBrush.ViewboxUnits = BrushMappingMode.Absolute;
            aBrush.Drawing = imageGeometryDrawing;

            // A pen 2 units wide painted with the tiled brush, so the stroke shows a 2-unit-high
            // band of the pattern rather than a solid colour.
            var pen = new Pen(aBrush, 2);

            if (ProgramEditor != null)
            {
                // Set for every cached entry, even one that is later skipped as deleted or off
                // screen. It only gates the overlap check on ISO warnings.
                var hasErrors = false;
                if (ProgramEditor.IsoAnalyzerResult != null)
                {
                    UpdateISOErrorAnchors(ProgramEditor.IsoAnalyzerResult);

                    foreach (var anchor in m_ISOErrorsAnchors)
                    {
                        hasErrors = true;
                        // An anchor is marked deleted when the text around it is removed. Such
                        // entries stay in the cache but are no longer drawn.
                        if (anchor.Value.Item1.IsDeleted) continue;
                        if (anchor.Value.Item2.IsDeleted) continue;
                        // Only the line holding the start offset is looked at. A segment whose
                        // first line is out of view is skipped even if its later lines are
                        // visible.
                        var line = textView.Document.GetLineByOffset(anchor.Value.Item1.Offset);
                        var lineSegment = new TextSegment();
                        lineSegment.StartOffset = anchor.Value.Item1.Offset;
                        lineSegment.EndOffset = anchor.Value.Item2.Offset;

                        // Compares against the first document line of each rendered visual line. A
                        // start line that is not rendered, or that lies inside a fold after its
                        // first line, is not drawn.
                        if (!textView.VisualLines.Any(l => l.FirstDocumentLine.LineNumber == line.LineNumber))
                            continue;

                        // Yields one rectangle per visual line piece the segment covers, so a
                        // segment spanning several lines gets one underline per line.
                        foreach (var rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, lineSegment))
                        {
                            // Moves the origin to the rectangle's left edge, one pen thickness
                            // above its bottom. For example, a rect from y 20 to 36 with thickness
                            // 2 gives origin y 34. The line at local y 1 then covers 34 to 36,
                            // sitting on the bottom edge.
                            var translate = new TranslateTransform(rect.X, rect.Bottom - pen.Thickness);
                            drawingContext.PushTransform(translate);
                            drawingContext.DrawLine(pen, new Point(0, pen.Thickness / 2), new Point(rect.Width, pen.Thickness / 2));
                            // Restores the transform pushed above, so the next rectangle is placed
                            // from the view's own coordinates.
                            drawingContext.Pop();
                        }
                    }
                }

                if (ProgramEditor.SynchroErrors != null)
                {
                    UpdateSynchroErrorAnchors(ProgramEditor.SynchroErrors);

                    foreach (var anchor in m_SynchroErrorsAnchors)
                    {
                        hasErrors = true;
                        if (anchor.Anchor.IsDeleted) continue;
                        var lineSegment = new TextSegment();
                        lineSegment.StartOffset = anchor.Anchor.Offset;
                        // The segment ends Length characters after the anchor's current position.
                        // It follows the anchor when text before it moves, but its length does not
                        // change with edits inside it.
                        lineSegment.EndOffset = anchor.Anchor.Offset + anchor.Length;
                        var line = textView.Document.GetLineByOffset(lineSegment.StartOffset);

                        if (!textView.VisualLines.Any(l => l.FirstDocumentLine.LineNumber == line.LineNumber))
                            continue;

                        foreach (var rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, lineSegment))
                        {
                            var translate = new TranslateTransform(rect.X, rect.Bottom - pen.Thickness);
                            drawingContext.PushTransform(translate);
                            drawingContext.DrawLine(pen, new Point(0, pen.Thickness / 2), new Point(rect.Width, pen.Thickness / 2));
                            drawingContext.Pop();
                        }
                    }
                }

                // With warnings off, nothing more is drawn and the warning caches are left
                // untouched.
                if (!DisplayWarning)
                    return;

                //Crear el dibujo del warning
                imageColor = Brushes.DarkOrange;
                var verHorizontalCross = new Canvas();
                var verHorizontalCrossChildren = verHorizontalCross.Children;
                var verCrossLineOne = new Line
                {
                    X1 = 0.0,
                    Y1 = 3.0,
                    X2 = 3.0,
                    Y2 = 6.0,
                };
                verCrossLineOne.Stroke = imageColor;
                verHorizontalCrossChildren.Add(verCrossLineOne);

                var verCrossLineTwo = new Line
                {
                    X1 = 3.0,
                    Y1 = 6.0,
                    X2 = 6.0,
                    Y2 = 3.0
                };
                verCrossLineTwo.Stroke = imageColor;
                verHorizontalCrossChildren.Add(verCrossLineTwo);
                //ImageTest Drawing
                GeometryDrawing warningImageGeometryDrawing;
                {
                    warningImageGeometryDrawing = new GeometryDrawing();

                    warningImageGeometryDrawing.Brush = imageColor;
                    warningImageGeometryDrawing.Pen = new Pen(imageColor, 1);
                    //Group
                    {
                        var warninggeometryGroup = new GeometryGroup();
                        //Horizontal Cross
                        {
                            var warningLineGeometry = new LineGeometry();
                            warningLineGeometry.StartPoint = new Point(0, 3);
                            warningLineGeometry.EndPoint = new Point(6, 3);
                            warninggeometryGroup.Children.Add(warningLineGeometry);
                        }
                        //Vertical cross
                        {
                            var warningLineGeometry = new LineGeometry();
                            warningLineGeometry.StartPoint = new Point(3, 0);
                            warningLineGeometry.EndPoint = new Point(3, 6);
                            warninggeometryGroup.Children.Add(warningLineGeometry);
                        }

                        warningImageGeometryDrawing.Geometry = warninggeometryGroup;
                    }
                }

                var warningDrawingBrush = new DrawingBrush();
                warningDrawingBrush.TileMode = TileMode.Tile;
                warningDrawingBrush.Viewport = new Rect(0, 0, 6, 6);
                warningDrawingBrush.ViewportUnits = BrushMappingMode.Absolute;
                warningDrawingBrush.Viewbox = new Rect(0, 0, 6, 6);
                warningDrawingBrush.ViewboxUnits = BrushMappingMode.Absolute;
                warningDrawingBrush.Drawing = warningImageGeometryDrawing;

                // Same geometry, tiling and 2-unit width as the error pen, in dark orange.
                var warningPen = new Pen(warningDrawingBrush, 2);

                if (ProgramEditor.IsoAnalyzerResult != null)
                {
                    UpdateISOWarningAnchors(ProgramEditor.IsoAnalyzerResult);

                    foreach (var warningsAnchor in m_ISOWarningsAnchors)
                    {
                        // A warning on the same FileInfo.Line as any cached ISO error is skipped,
                        // so the error underline is not overdrawn. Only ISO errors are compared: a
                        // Synchro error alone turns on hasErrors but never hides a warning.
                        // Entries with a null FileInfo on either side never match.
                        if (hasErrors)
                        {
                            if (m_ISOErrorsAnchors.Any(_A => _A.Key.FileInfo != null && warningsAnchor.Key.FileInfo != null && _A.Key.FileInfo.Line == warningsAnchor.Key.FileInfo.Line))
                                continue;
                        }
                        if (warningsAnchor.Value.Item1.IsDeleted) continue;
                        if (warningsAnchor.Value.Item2.IsDeleted) continue;
                        var line = textView.Document.GetLineByOffset(warningsAnchor.Value.Item1.Offset);
                        var lineSegment = new TextSegment();
                        lineSegment.StartOffset = warningsAnchor.Value.Item1.Offset;
                        lineSegment.EndOffset = warningsAnchor.Value.Item2.Offset;

                        if (!textView.VisualLines.Any(l => l.FirstDocumentLine.LineNumber == line.LineNumber))
                            continue;

                        foreach (var rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, lineSegment))
                        {
                            var translate = new TranslateTransform(rect.X, rect.Bottom - warningPen.Thickness);
                            drawingContext.PushTransform(translate);
                            drawingContext.DrawLine(warningPen, new Point(0, warningPen.Thickness / 2), new Point(rect.Width, warningPen.Thickness / 2));
                            drawingContext.Pop();
                        }
                    }
                }

                if (ProgramEditor.SynchroWarnings != null)
                {
                    UpdateSynchroWarningAnchors(ProgramEditor.SynchroWarnings);

                    // Drawn like Synchro errors, with no overlap check against any error.
                    foreach (var anchor in m_SynchroWarningsAnchors)
                    {
                        if (anchor.Anchor.IsDeleted) continue;
                        var lineSegment = new TextSegment();
                        lineSegment.StartOffset = anchor.Anchor.Offset;
                        lineSegment.EndOffset = anchor.Anchor.Offset + anchor.Length;
                        var line = textView.Document.GetLineByOffset(lineSegment.StartOffset);

                        if (!textView.VisualLines.Any(l => l.FirstDocumentLine.LineNumber == line.LineNumber))
                            continue;

                        foreach (var rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, lineSegment))
                        {
                            var translate = new TranslateTransform(rect.X, rect.Bottom - warningPen.Thickness);
                            drawingContext.PushTransform(translate);
                            drawingContext.DrawLine(warningPen, new Point(0, warningPen.Thickness / 2), new Point(rect.Width, warningPen.Thickness / 2));
                            drawingContext.Pop();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as UpdateISOErrorAnchors, applied to ISOWarnings and the warning cache.
        /// </summary>
        private void UpdateISOWarningAnchors(IsoAnalyzerResult _IsoAnalyzerResult)
        {
            // Leaves the cache untouched while warnings are off, in step with the early return in
            // Draw.
            if (!DisplayWarning) return;
            var remove = false;
            foreach (var a in m_ISOWarningsAnchors)
            {
                if (!_IsoAnalyzerResult.ISOWarnings.Contains(a.Key))
                {
                    remove = true;
                }
            }

            if (!remove)
            {
                foreach (var warning in _IsoAnalyzerResult.ISOWarnings)
                {
                    if (!m_ISOWarningsAnchors.ContainsKey(warning))
                    {
                        remove = true;
                    }
                }
            }

            if (!remove) return;
            m_ISOWarningsAnchors.Clear();
            foreach (var warning in _IsoAnalyzerResult.ISOWarnings)
            {
                var startLine = int.MaxValue;
                var endLine = int.MaxValue;
                if (warning.Location != null)
                {
                    if (warning.Location.Start != null || warning.Location.End != null)
                    {
                        if ((warning.Location.Start != null && warning.Location.Start.Offset != -1) || (warning.Location.End != null && warning.Location.End.Offset != -1))
                        {
                            if (warning.Location.Start != null && warning.Location.Start.Offset != -1)
                            {
                                startLine = warning.Location.Start.Offset;
                            }
                            else
                            {
                                startLine = warning.Location.End.Offset + warning.Location.End.Length;
                            }
                            if (warning.Location.End != null && warning.Location.End.Offset != -1)
                            {
                                endLine = warning.Location.End.Offset + warning.Location.End.Length;
                            }
                            else
                            {
                                endLine = warning.Location.Start.Offset + warning.Location.Start.Length;
                            }
                        }
                    }
                }
                else if (warning.FileInfo != null)
                {
                    startLine = warning.FileInfo.StartLine;
                    endLine = warning.FileInfo.EndLine;
                }
                if (startLine < ProgramEditor.Document.TextLength)
                {
                    if (endLine < ProgramEditor.Document.TextLength)
                    {
                        if (!m_ISOWarningsAnchors.ContainsKey(warning))
                            m_ISOWarningsAnchors.Add(warning, new Tuple<TextAnchor, TextAnchor>(ProgramEditor.Document.CreateAnchor(startLine), ProgramEditor.Document.CreateAnchor(endLine)));
                    }
                }
            }
        }

        /// <summary>
        /// Compares the cached keys with ISOErrors in both directions, using the exception type's
        /// own equality. Only when some key is gone or some error is new is the cache cleared and
        /// every anchor recreated. Recreating puts anchors back at the analyzer's offsets, dropping
        /// any movement they gained from edits since.
        /// </summary>
        private void UpdateISOErrorAnchors(IsoAnalyzerResult _IsoAnalyzerResult)
        {
            var remove = false;
            foreach (var a in m_ISOErrorsAnchors)
            {
                if (!_IsoAnalyzerResult.ISOErrors.Contains(a.Key))
                {
                    remove = true;
                }
            }

            if (!remove)
            {
                foreach (var error in _IsoAnalyzerResult.ISOErrors)
                {
                    if (!m_ISOErrorsAnchors.ContainsKey(error))
                    {
                        remove = true;
                    }
                }
            }

            // An error that fails the offset checks below is never added. So while it stays in the
            // result, the second comparison always finds it missing and the cache is rebuilt on
            // every draw.
            if (!remove) return;
            m_ISOErrorsAnchors.Clear();
            foreach (var error in _IsoAnalyzerResult.ISOErrors)
            {
                // int.MaxValue marks no usable position; it fails the TextLength check below, so
                // such an error gets no anchors.
                var startLine = int.MaxValue;
                var endLine = int.MaxValue;
                // With a Location present, FileInfo is not consulted, even if neither Start nor
                // End yields an offset.
                if (error.Location != null)
                {
                    if (error.Location.Start != null || error.Location.End != null)
                    {
                        // An Offset of -1 means that end of the location is unknown; at least one
                        // end must be known.
                        if ((error.Location.Start != null && error.Location.Start.Offset != -1) || (error.Location.End != null && error.Location.End.Offset != -1))
                        {
                            // When Start is missing, the span begins at the end of End and is
                            // zero-width. For example, End at Offset 20 with Length 4 yields start
                            // 24 and end 24.
                            if (error.Location.Start != null && error.Location.Start.Offset != -1)
                            {
                                startLine = error.Location.Start.Offset;
                            }
                            else
                            {
                                startLine = error.Location.End.Offset + error.Location.End.Length;
                            }
                            // When End is missing, the span is the Start token alone. For example,
                            // Start at Offset 10 with Length 3 yields start 10 and end 13.
                            if (error.Location.End != null && error.Location.End.Offset != -1)
                            {
                                endLine = error.Location.End.Offset + error.Location.End.Length;
                            }
                            else
                            {
                                endLine = error.Location.Start.Offset + error.Location.Start.Length;
                            }
                        }
                    }
                }
                else if (error.FileInfo != null)
                {
                    // StartLine and EndLine are passed to CreateAnchor as they are, as document
                    // offsets.
                    startLine = error.FileInfo.StartLine;
                    endLine = error.FileInfo.EndLine;
                }
                // Both values must be strictly below TextLength. A span ending exactly at the end
                // of the document is therefore not anchored, nor is one still at int.MaxValue.
                if (startLine < ProgramEditor.Document.TextLength)
                {
                    if (endLine < ProgramEditor.Document.TextLength)
                    {
                        // Guards against duplicate entries in ISOErrors; only the first occurrence
                        // gets anchors.
                        if (!m_ISOErrorsAnchors.ContainsKey(error))
                            m_ISOErrorsAnchors.Add(error, new Tuple<TextAnchor, TextAnchor>(ProgramEditor.Document.CreateAnchor(startLine), ProgramEditor.Document.CreateAnchor(endLine)));
                    }
                }
            }
        }

        /// <summary>
        /// Same both-way comparison as the ISO caches, using List.Contains, that is, Equals as
        /// ErrorBase defines it. On a mismatch, the list is replaced with the current items in
        /// their order. No offset checks are made because each entry already carries an anchor.
        /// </summary>
        private void UpdateSynchroErrorAnchors(ObservableCollection<ErrorBase> _Errors)
        {
            var remove = false;
            foreach (var a in m_SynchroErrorsAnchors)
            {
                if (!_Errors.Contains(a))
                {
                    remove = true;
                }
            }

            if (!remove)
            {
                foreach (var warning in _Errors)
                {
                    if (!m_SynchroErrorsAnchors.Contains(warning))
                    {
                        remove = true;
                    }
                }
            }

            // Unchanged sets keep the existing list, so Draw keeps reading the same references.
            if (!remove) return;
            m_SynchroErrorsAnchors.Clear();
            foreach (var warning in _Errors)
            {
                m_SynchroErrorsAnchors.Add(warning);
            }
        }

        /// <summary>
        /// Same as UpdateSynchroErrorAnchors, for the Synchro warning list and its own cache.
        /// </summary>
        private void UpdateSynchroWarningAnchors(ObservableCollection<ErrorBase> _Errors)
        {
            var remove = false;
            foreach (var a in m_SynchroWarningsAnchors)
            {
                if (!_Errors.Contains(a))
                {
                    remove = true;
                }
            }
            
            if (!remove)
            {
                foreach (var warning in _Errors)
                {
                    if (!m_SynchroWarningsAnchors.Contains(warning))
                    {
                        remove = true;
                    }
                }
            }

            // A mismatch in either direction replaces the whole list rather than patching it.
            if (!remove) return;
            m_SynchroWarningsAnchors.Clear();
            foreach (var warning in _Errors)
            {
                m_SynchroWarningsAnchors.Add(warning);
            }
        }

        #endregion Methods
    }
}
