/*
 * Paints a pale yellow band across the full view width behind each line number listed in the
 * view's ListLines. While drawing, it also updates the main editor's diff navigation state from
 * those lines. Nothing is drawn while a text replace is in progress or when no editor is selected.
 */
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows;
using System.Windows.Media;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;
using Obnotec.TISISDiff.Views.IsoDiffView;

namespace Obnotec.TISISDiff.Renderer
{
    public class HighlightCurrentLineBackgroundRenderer : BackgroundRendererBase {
        private TextEditorView _TextEditorView;

        public override KnownLayer Layer => KnownLayer.Background;

        public HighlightCurrentLineBackgroundRenderer(TextEditorView _TextEditorView) {
            TextEditorView = _TextEditorView;
        }

        private TextEditorView TextEditorView {
            get { return _TextEditorView; }
            set { _TextEditorView = value; }
        }

        public override void Draw(TextView _TextView, DrawingContext _DrawingContext) {
            if (_TextView.Document == null || TextEditorView.SelectedEditor == null) {
                return;
            }
            if (TextEditorView.TextReplaceInProgress) {
                return;
            }
            var isDiff = false;
            var isFirstRun = true;
            foreach(var listLine in TextEditorView.ListLines) {
                // Listed numbers beyond the document's line count are skipped; numbers are
                // 1-based, as GetLineByNumber requires.
                if (listLine <= _TextView.Document.LineCount) {
                    DocumentLine docLine = _TextView.Document.GetLineByNumber(listLine);

                    // The next and previous diff targets are computed once, from the first listed
                    // line that exists in the document.
                    if (isFirstRun) { 
                        TextEditorView.MainEditor.IsoDiff.UpdateNextDiff(listLine, TextEditorView.MainEditor.IsWithComment);
                        TextEditorView.MainEditor.IsoDiff.UpdatePreviousDiff(listLine, TextEditorView.MainEditor.IsWithComment);
                        isFirstRun = false;
                    }

                    // UpdateIsDiff runs line by line until one line reports a difference; after
                    // that, the remaining lines are not checked.
                    if (!isDiff)
                    {
                        TextEditorView.MainEditor.IsoDiff.UpdateIsDiff(listLine, TextEditorView.MainEditor.IsWithComment);
                        isDiff = TextEditorView.MainEditor.IsoDiff.IsDiff;
                    }
                    foreach (Rect rect in BackgroundGeometryBuilder.GetRectsForSegment(_TextView, docLine)) { 
                        // A new brush with RGB 255, 255, 165 is created for each rectangle.
                        _DrawingContext.DrawRectangle(new SolidColorBrush(Color.FromRgb(255, 255, 165)), null, 
                        new Rect(rect.Location, new Size(_TextView.ActualWidth, rect.Height)));
                    }
                }
            }
        }
    }
}
