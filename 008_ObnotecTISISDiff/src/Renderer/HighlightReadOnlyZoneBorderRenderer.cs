/*
 * Draws a dashed dark blue border, with a small icon near its top right, around each read-only
 * text zone whose group status is not Inactive. Each zone is widened to whole lines, and its
 * border spans the full view width. The drawing goes into AvalonEdit's selection layer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Data;
using Obnotec.TISISDiff.Diff.IsoDiff;

namespace Obnotec.TISISDiff.Renderer {
    public class HighlightReadOnlyZoneBorderRenderer : BackgroundRendererBase {
        /// <summary>
        /// Path geometry for the icon, parsed once and filled with the border colour.
        /// </summary>
        private static readonly Geometry ReadOnlyGeometry = Geometry.Parse("M 18 11 H 17 V 7 A 5 5 0 0 0 7 7 V 11 H 6 A 2 2 0 0 0 4 13 V 20 A 2 2 0 0 0 6 22 H 18 A 2 2 0 0 0 20 20 V 13 A 2 2 0 0 0 18 11 M 8.9 7 A 3.1 3.1 0 0 1 15.1 7 V 11 H 8.9 Z M 18 20 H 6 V 13 H 18 Z");
        private readonly ICSharpCode.AvalonEdit.TextEditor _TextEditor;
        private readonly ExtProgram _Program;
        /// <summary>
        /// Gap in pixels between the icon and the right edge of the border;
        /// _ReadOnlyGeometryMarginTop is the gap below its top edge.
        /// </summary>
        private readonly int _ReadOnlyGeometryMargin;
        private readonly int _ReadOnlyGeometryMarginTop;

        public HighlightReadOnlyZoneBorderRenderer(TextEditor _TextEditor, ExtProgram _Program) {
            this._Program = _Program;
            this._TextEditor = _TextEditor;
            _ReadOnlyGeometryMargin = 5;
            _ReadOnlyGeometryMarginTop = 5;
        }

        public override void Draw(TextView textView, DrawingContext drawingContext) {
            if (_Program == null) {
                return;
            }
            textView.EnsureVisualLines();
            IList<TextZoneGroup> readOnlyZoneGroups = _Program.ReadOnlyZones;
            foreach (var readOnlyZoneGroup in readOnlyZoneGroups.Where(e => e.Status != EnumReadOnlyZoneStatus.Inactive)) {
                foreach (var readOnlyZone in readOnlyZoneGroup.TextZones) {
                    // Both ends of the anchor segment are mapped to their lines, so the drawn
                    // segment runs from the start of the first line to the end of the last.
                    var offsetSegmentStart = _TextEditor.Document.GetLineByOffset(readOnlyZone.AnchorSegment.Offset);
                    var offsetSegmentEnd = _TextEditor.Document.GetLineByOffset(readOnlyZone.AnchorSegment.EndOffset);
                    TextSegment textSegment = new TextSegment { StartOffset = offsetSegmentStart.Offset, EndOffset = offsetSegmentEnd.EndOffset };
                    // Rectangles come only for the lines currently built in the view, so a zone
                    // that is fully scrolled out of view draws nothing.
                    IList<Rect> rectangles = BackgroundGeometryBuilder.GetRectsForSegment(textView, textSegment).ToList();
                    if (rectangles.Count > 0) {
                        // The band's height is the sum of its line heights; for example, three
                        // lines of 16 px give 48 px.
                        Rect rectangle = new Rect(rectangles.First().Location, new Size(textView.ActualWidth, 0));
                        foreach (var rect in rectangles) {
                            rectangle.Height += rect.Height; // Caclcul la hauteur 
                        }
                        var borderBrush = Colors.DarkBlue;
                        var borderThickness = 2d;
                        Pen pen = new Pen(new SolidColorBrush(borderBrush), borderThickness);
                        pen.DashStyle = new DashStyle(new double[] { 2, 2 }, 0);
                        // The band is inset by half the stroke width on each side so the 2 px pen
                        // stays inside it: X and Y shift by 1, and width and height shrink by 2.
                        rectangle.X += borderThickness / 2;
                        rectangle.Y += borderThickness / 2;
                        rectangle.Width -= borderThickness;
                        rectangle.Height -= borderThickness;
                        drawingContext.DrawRectangle(null, pen, rectangle);

                        var drawingImage = new DrawingImage(new GeometryDrawing(new SolidColorBrush(borderBrush), null, ReadOnlyGeometry));
                        // The icon's size comes from the geometry's bounds, and it is drawn only
                        // when the band is at least that tall.
                        if (rectangle.Height >= drawingImage.Height) {
                            // X is measured from the band's width minus the icon width and the
                            // margin, and Y is 5 px below the band's top.
                            Rect _ReadOnlyGeometryRect = new Rect(new Point(rectangle.Width - drawingImage.Width - _ReadOnlyGeometryMargin, rectangle.Top + _ReadOnlyGeometryMarginTop), new Size(drawingImage.Width, drawingImage.Height));
                            drawingContext.DrawImage(drawingImage, _ReadOnlyGeometryRect);
                        }
                    }
                }
            }
        }

        public override KnownLayer Layer => KnownLayer.Selection;
    }
}
