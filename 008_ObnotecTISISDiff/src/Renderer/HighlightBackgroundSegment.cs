/*
 * Paints the background of each segment of every diff item in an IsoEditor with that segment's own
 * colour, in AvalonEdit's background layer.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows;
using System.Windows.Media;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;

namespace Obnotec.TISISDiff.Renderer
{
    public class HighlightBackgroundSegment : BackgroundRendererBase {
        private IsoEditor _IsoEditor;

        public HighlightBackgroundSegment(IsoEditor _IsoEditor) {
            IsoEditor = _IsoEditor;
        }

        private IsoEditor IsoEditor {
            get { return _IsoEditor; }
            set { _IsoEditor = value; }
        }

        public override void Draw(TextView _TextView, DrawingContext _DrawingContext) {
            if (_TextView.Document == null || IsoEditor == null) {
                return;
            }

            // Visual lines must be built before BackgroundGeometryBuilder can produce rectangles
            // for segments.
            _TextView.EnsureVisualLines();

            // le highlightage du texte des diff section
            foreach (var diffIsoItem in IsoEditor.DiffItems) {
                foreach (var segment in diffIsoItem.Segments) {
                    // Segments flagged as not visible are drawn only when the editor shows
                    // comments.
                    if ((!IsoEditor.IsVisibleComment && !segment.IsVisible)) continue;

                    foreach (var rect in BackgroundGeometryBuilder.GetRectsForSegment(_TextView, segment)) {
                        // Empty lines get a band as wide as the view, because their text rectangle
                        // would be almost zero wide.
                        var _Rect = (segment.IsEmptyLine) ?
                             new Rect(rect.Location, new Size(_TextView.ActualWidth, rect.Height))
                            : new Rect(rect.Location, new Size(rect.Width, rect.Height));
                        // Grows each band by 1 px above and 1 px below so neighbouring lines join
                        // without gaps.
                        _Rect.Inflate(0, 1);
                        _DrawingContext.DrawRectangle(segment.Color, null, _Rect);
                    }
                }
            }
        }

        public override KnownLayer Layer => KnownLayer.Background;
    }
}
