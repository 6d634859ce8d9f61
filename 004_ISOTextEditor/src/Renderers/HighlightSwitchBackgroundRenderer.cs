/*
 * Paints a full-width band, with a top and a bottom border line, behind each run of consecutive
 * document lines covered by the editor's switch zones, as an AvalonEdit background renderer. Draw
 * first flattens the zones into line numbers and merges adjacent numbers into groups. It skips
 * zones with no line on screen. For each group it then finds a visible start line and a visible
 * line after the group, and draws between their tops. Colours come from the shared editor settings
 * passed to the base class.
 */
using ISOTextEditor.Settings;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using ISOTextEditor.Data;
using Point = System.Windows.Point;

namespace ISOTextEditor.Renderers
{
    public class HighlightSwitchBackgroundRenderer : BackgroundRendererBase
    {
        private ProgramEditor m_ProgramEditor;

        public HighlightSwitchBackgroundRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings) : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;

        }

        /// <summary>
        /// Drawn on the caret layer, which sits above the text layer, unlike the text-zone renderer
        /// that uses the background layer.
        /// </summary>
        public override KnownLayer Layer
        {
            get { return KnownLayer.Caret; }
        }
        VisualBrush m_HatchBrush;

        public override void Draw(TextView textView, DrawingContext drawingContext)
        {
            if (m_ProgramEditor.ProgramDataHolder == null) return;

            // Recovery the individually History/List groups
            List<List<int>> rectGroups = new List<List<int>>();
            List<int> rect = null;
            // Starts at -2 so the first line number seen can never count as the successor of a
            // previous one.
            int num = -2;
            foreach (SwitchZone synchroLine in m_ProgramEditor.SwitchZones)
            {
                int endLine;

                // Zones whose start line is at or past the document's line count are ignored
                // entirely.
                if (synchroLine.Line < textView.Document.LineCount)
                {
                    endLine = synchroLine.EndLine;
                    // A negative end line means the zone runs to the end of the document; the end
                    // is exclusive.
                    if (endLine < 0)
                    {
                        endLine = textView.Document.LineCount;
                    }

                    // Only zones whose range contains the first line of some visual line get line
                    // numbers collected.
                    if (textView.VisualLines.Any(l => l.FirstDocumentLine.LineNumber >= synchroLine.Line && l.FirstDocumentLine.LineNumber < endLine))
                    {
                        for (int i = synchroLine.Line; i < endLine; ++i)
                        {
                            if (rect != null && num == i - 1)
                                rect.Add(i);
                            else
                            {
                                rect = new List<int>();
                                rect.Add(i);
                                rectGroups.Add(rect);
                            }
                            num = i;
                        }
                    }

                }

            }

            // Set the hatchBrumsh
            m_HatchBrush = new VisualBrush();
            m_HatchBrush.TileMode = TileMode.None; // for eliminating duplication
            m_HatchBrush.Viewbox = new Rect(new Point(0, 0), new Point(10, 10));
            m_HatchBrush.ViewboxUnits = BrushMappingMode.Absolute;
            m_HatchBrush.Viewport = new Rect(new Point(0, 0), new Point(10, 10));
            m_HatchBrush.ViewportUnits = BrushMappingMode.Absolute;
            // Set visual
            Canvas pathA = new Canvas();
            pathA.Children.Add(new Rectangle { Fill = CommonTools.GetBrush(Colors.Transparent), Width = 10, Height = 5 });

            pathA.Children.Add(new Path
            {
                Fill = CommonTools.GetBrush(Settings.EditorSetting.HighlightCaretZoneBackgroundColor),
                Data = new LineGeometry(new Point(4, 2), new Point(6, 8))
            });

            m_HatchBrush.Visual = pathA;

            // For every group we draw a background-path
            foreach (var group in rectGroups)
            {
                // Returning here stops drawing every remaining group, not only this one.
                if (group.Last() + 1 > textView.Document.LineCount)
                {
                    return;
                }

                DocumentLine startLine = textView.Document.GetLineByNumber(group.First());
                // The line after the group is used so that its top edge marks the bottom of the
                // band.
                DocumentLine endLine = textView.Document.GetLineByNumber(group.Last() + 1);



                // This comes back empty when the line is not among the current visual lines, for
                // example when it is scrolled out of view.
                IEnumerable<Rect> startLineRect = BackgroundGeometryBuilder.GetRectsForSegment(textView, startLine);
                int tempPos = 0;
                int f = 1;

                int firstLineIndex = group.First();

                // Walks forward from the group's first line to the first line that has on-screen
                // rectangles, so the band starts at the top of the visible part.
                while (startLineRect.Count() == 0)
                {
                    tempPos = (firstLineIndex + f);

                    if (tempPos >= textView.Document.LineCount)
                    {
                        break;
                    }
                    startLine = textView.Document.GetLineByNumber((tempPos));
                    startLineRect = BackgroundGeometryBuilder.GetRectsForSegment(textView, startLine);
                    f += 1;
                }

                IEnumerable<Rect> endLineRect = BackgroundGeometryBuilder.GetRectsForSegment(textView, endLine);
                f = 1;
                int lastLineIndex = group.Last();

                while (endLineRect.Count() == 0)
                {
                    tempPos = (lastLineIndex - f);
                    if (tempPos < 0)
                    {
                        break;
                    }
                    endLine = textView.Document.GetLineByNumber(tempPos + 1);
                    endLineRect = BackgroundGeometryBuilder.GetRectsForSegment(textView, endLine);
                    f += 2;
                }

                // If either search found nothing visible, no band is drawn for this group.
                if (startLineRect.Count() != 0 && endLineRect.Count() != 0)
                {
                    double startPos = startLineRect.First().Top;
                    double endPos = endLineRect.Last().Top;
                    // The band spans from the top of the start line to the top of the end line.
                    // With 16-pixel lines, start top 32 and end top 96 give a height of 64,
                    // covering four lines.
                    double height = endPos - startPos;

                    Brush b = CommonTools.GetBrush(Settings.EditorSetting.HighlightCaretZoneBackgroundColor);
                    Brush border = CommonTools.GetBrush(Settings.EditorSetting.HighlightCaretDottedLineColor);

                    Rect r = new Rect();
                    r.X = 0;
                    r.Y = startPos;
                    r.Width = textView.ActualWidth;
                    r.Height = CommonTools.Round(height);

                    drawingContext.DrawRectangle(b, null, r);

                    // Top border
                    drawingContext.DrawLine(new Pen(border, 1), new System.Windows.Point(0, startPos), new System.Windows.Point(textView.ActualWidth, startPos));
                    // Bottom border
                    drawingContext.DrawLine(new Pen(border, 1), new System.Windows.Point(0, endPos), new System.Windows.Point(textView.ActualWidth, endPos));
                }
            }
        }
    }
}
