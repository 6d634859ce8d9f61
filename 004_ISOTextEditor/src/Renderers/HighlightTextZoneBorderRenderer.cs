/*
 * Draws a dashed border, in the group's color, around each text zone of the editor's writable zone
 * groups, and adds a lock icon inside zones flagged read-only. Draw exits while no program is
 * parsed. Otherwise it turns each zone's line, start column and length into a document segment,
 * asks the geometry builder for that segment's visual rects, and passes them to DrawBorder.
 * DrawBorder stacks the rect heights into one full-width box starting at the first rect, insets
 * the box by half the pen width and strokes it. The lock margins are fixed in the constructor.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Document;

using ISOTextEditor.Settings;
using ISOTextEditor.Data;

namespace ISOTextEditor.Renderers
{
    public class HighlightTextZoneBorderRenderer : BackgroundRendererBase
    {
        #region Properties
        private ProgramEditor m_ProgramEditor;
        /// <summary>
        /// Distance in device-independent units between the lock icon and the right side of the
        /// border box.
        /// </summary>
        private int m_LockRightMargin;
        /// <summary>
        /// Distance between the lock icon and the top of the border box.
        /// </summary>
        private int m_LockTopMargin;
        #endregion

        #region Properties

        /// <summary>
        /// Lock outline parsed once for all instances; the bounds of this geometry give the icon's
        /// natural width and height used for placement.
        /// </summary>
        private static readonly Geometry s_LockGeometry = Geometry.Parse("F1 M 50,50 C 69.33, 50 85, 65.67 85, 85L 85,100L 15,100L 15,85C 15,65.67 30.67,50 50,50 Z M 84.5,15L 15.5,15L 15.5,50.16C 24.27,34.4 36.96,31 50,31C 63.04,31 75.73,34.4 84.5,50.15L 84.5,15 Z");
        #endregion

        #region Constructor

        public HighlightTextZoneBorderRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings)
            : base(_Settings)
        {
            m_ProgramEditor = _ProgramEditor;
            m_LockRightMargin = 10;
            m_LockTopMargin = 5;
        }
        #endregion

        #region Draw

        public override void Draw(TextView _TextView, DrawingContext _DrawingContext)
        {
            if (m_ProgramEditor.ParsedISOProgram == null)
            {
                return;
            }

            _TextView.VerifyAccess();

            TextSegment l_Segment;

            // Deferred query that keeps only writable groups; it is evaluated when the foreach
            // runs.
            IEnumerable<TextZoneGroup> l_WritableZoneGroups = m_ProgramEditor.TextZoneGroups.Where(z => z.Mode == TextZoneGroup.ModeType.Writable);

            foreach (TextZoneGroup l_Group in l_WritableZoneGroups)
            {
                foreach (TextZone l_TextZone in l_Group.TextZones)
                {
                    l_Segment = new TextSegment();

                    // Document.Lines is indexed from zero, so StartLineInDocument is used as a
                    // zero-based index. Example: a line at offset 120, column 4 and length 10
                    // gives the segment 124 to 134.
                    l_Segment.StartOffset = m_ProgramEditor.Document.Lines[l_TextZone.StartLineInDocument].Offset + l_TextZone.StartColumnInDocument;
                    l_Segment.EndOffset = m_ProgramEditor.Document.Lines[l_TextZone.StartLineInDocument].Offset + l_TextZone.StartColumnInDocument + l_TextZone.LengthInDocument;

                    // Materialised once, so that Count and First do not run the builder again.
                    IList<Rect> l_Rects = BackgroundGeometryBuilder.GetRectsForSegment(_TextView, l_Segment, false).ToList();

                    // The list is empty when no part of the segment lies on a visual line
                    // currently shown.
                    if (l_Rects.Count() > 0)
                    {
                        DrawBorder(l_Rects, _TextView, _DrawingContext, l_Group.Color, l_TextZone.IsReadOnly);
                    }
                }
            }
        }

        private void DrawBorder(IList<Rect> _Rects, TextView _TextView, DrawingContext _DrawingContext, Color _Color, bool _IsReadOnly = false)
        {
            // The height starts at 0 and adds each row: a zone spanning two rows 15 high gives a
            // box 30 high.
            Rect l_Target = new Rect(_Rects.First().Location, new Size(_TextView.ActualWidth, 0));

            foreach (Rect l_Rect in _Rects)
            {
                l_Target.Height += l_Rect.Height;
            }

            double l_Thickness = 1;
            Pen l_Pen = new Pen(Helpers.GetBrushFromColor(_Color), l_Thickness);
            // Dashes are two units on and two units off, measured in multiples of the pen
            // thickness.
            l_Pen.DashStyle = new DashStyle(new double[] { 2, 2 }, 0);

            // The stroke is centred on the rectangle edge, so insetting by half the thickness
            // keeps the 1-unit line inside the box: X and Y grow by 0.5, and Width and Height
            // shrink by 1.
            l_Target.X += l_Thickness / 2;
            l_Target.Y += l_Thickness / 2;
            l_Target.Width -= l_Thickness;
            l_Target.Height -= l_Thickness;

            _DrawingContext.DrawRectangle(null, l_Pen, l_Target);

            if (_IsReadOnly)
            {
                ImageSource l_LockImageSource = new DrawingImage(new GeometryDrawing(Helpers.GetBrushFromColor(_Color), null, s_LockGeometry));

                // The lock is drawn only when the box is at least as tall as the icon at its
                // natural size.
                if (l_Target.Height >= l_LockImageSource.Height)
                {
                    // X is measured from the box width: with width 600 and icon width 70, X is
                    // 520.
                    Rect l_LockRect = new Rect
                    (
                        new Point(l_Target.Width - l_LockImageSource.Width - m_LockRightMargin, l_Target.Top + m_LockTopMargin),
                        new Size(l_LockImageSource.Width, l_LockImageSource.Height)
                    );

                    _DrawingContext.DrawImage(l_LockImageSource, l_LockRect);
                }
            }
        }
        #endregion

        /// <see cref="IBackgroundRenderer.Layer"/>
        #region Overriden methods
        public override KnownLayer Layer
        {
            // Caret layer, so the borders are drawn above the selection-layer backgrounds.
            get { return KnownLayer.Caret; }
        }
        #endregion
    }
}
