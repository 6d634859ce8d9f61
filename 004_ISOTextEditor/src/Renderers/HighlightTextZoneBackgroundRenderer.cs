/*
 * Highlights every text zone in the editor's Highlight_List blocks. For each zone it draws one
 * padded, full-width rectangle behind the zone's on-screen rectangles, in the configured text zone
 * highlight colour, on the background layer.
 */
using ISOTextEditor.Data;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Settings;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Collections.Generic;
using System;

namespace ISOTextEditor.Renderers
{
	public class HighlightTextZoneBackgroundRenderer : BackgroundRendererBase
	{
		private ProgramEditor m_ProgramEditor;

		public HighlightTextZoneBackgroundRenderer(ProgramEditor _ProgramEditor, TextEditorSettings _Settings) : base(_Settings)
		{
			m_ProgramEditor = _ProgramEditor;
		}

		public override void Draw(TextView _TextView, DrawingContext _DrawingContext)
		{
			if (m_ProgramEditor.ProgramDataHolder == null) return;

			// Makes sure the visual lines are built, so GetRectsForSegment can find the zone's
			// rectangles.
			_TextView.EnsureVisualLines();


			// Recovery the individually GCodeGroup (the group can be composed by many lines)
			var groups = m_ProgramEditor.Blocks.Where(z => z.Type == TextZoneType.Highlight_List);
			foreach (TextZoneGroup item in groups)
			{
				var zones = item.TextZoneList;
				foreach (TextZone textZ in zones)
				{
					// The zone's offsets are copied into a fresh TextSegment, which is then passed
					// to the geometry builder.
					var segment = new TextSegment();
					segment.StartOffset = textZ.Segment.StartOffset;
					segment.Length = textZ.Segment.Length;
					TextSegment tempSegment = segment;

					// Generate the rectangles
					IList<Rect> rects = BackgroundGeometryBuilder.GetRectsForSegment(_TextView, tempSegment, false).ToList();

					// If it has text
					if (rects.Count > 0)
					{
						DrawBackground(rects, _TextView, _DrawingContext, Settings.EditorSetting.TextZoneHighlightColor);
					}
				}
			}
		}

		private void DrawBackground(IList<Rect> _Rects, TextView _TextView, DrawingContext _DrawingContext, Color _Color)
		{
			// Recovery the start Point
			Rect startPoint = _Rects.First();
			Rect rect = new Rect(startPoint.TopLeft, new Size(_TextView.ActualWidth, 20));

			foreach (var i in _Rects)
			{
				// Height is 20 plus the sum of all rectangle heights: two 15-pixel rectangles give
				// 50 before the margin.
				rect.Height += i.Height;
			}

			// The margin shifts the box up by 10 and left by 20 and grows it by 20 each way. The
			// 50-high example ends up 70 high, with its right edge still at start X plus the view
			// width.
			double margin = 20;
			rect.Y -= margin / 2;
			rect.X -= margin;
			rect.Width += margin;
			rect.Height += margin;


			_DrawingContext.DrawRectangle(CommonTools.GetBrush(_Color), null, rect);
		}

		public override KnownLayer Layer
		{
			get { return KnownLayer.Background; }
		}
	}
}
