using System.Windows;
using System.Windows.Media;

namespace TISIS.i40.Utilities
{
    /// <summary>
    /// This class represents the extension methods for the <see cref="DrawingContext"/>. These allow painting with help of a clipping rectangle.
    /// </summary>
    public static class DrawingContextExtensions
    {
        /// <summary>
        /// Draws a line which is clipped against the given clip rectangle.
        /// </summary>
        /// <param name="_DrawingContext">The drawing context the line should be drawn in.</param>
        /// <param name="_Pen">The <see cref="Pen"/> the line should be drawn with.</param>
        /// <param name="_Point0">The starting point.</param>
        /// <param name="_Point1">The ending point.</param>
        /// <param name="_ClippingRect">The clipping rectangle.</param>
        /// <param name="_Clip">Determines if the line should be clipped or not.</param>
        public static void DrawLine( this DrawingContext _DrawingContext, Pen _Pen, Point _Point0, Point _Point1, Rect _ClippingRect, bool _Clip = true )
        {
            // ClipLine rewrites these local copies to the visible segment. A fully hidden line
            // draws nothing.
            if( _Clip && ( !_ClippingRect.ClipLine( ref _Point0, ref _Point1 ) ) )
            {
                return;
            }

            // Guidelines shifted by half the pen thickness snap the stroke to device pixels. A
            // 1-unit pen puts them at the point plus 0.5. The set is frozen before it is pushed.
            var adjust = _Pen.Thickness / 2.0;
            var gls = new GuidelineSet();
            gls.GuidelinesX.Add( _Point0.X + adjust );
            gls.GuidelinesX.Add( _Point0.X + adjust );
            gls.GuidelinesY.Add( _Point1.Y + adjust );
            gls.GuidelinesY.Add( _Point1.Y + adjust );
            gls.Freeze();

            // Push and Pop are paired so the guidelines apply to this single line only.
            _DrawingContext.PushGuidelineSet( gls );
            _DrawingContext.DrawLine( _Pen, _Point0, _Point1 );
            _DrawingContext.Pop();
        }

        /// <summary>
        /// Draws a <see cref="FormattedText"/> which is clipped against the given clip rectangle.
        /// </summary>
        /// <param name="_DrawingContext">The drawing context the line should be drawn in.</param>
        /// <param name="_FormattedText">The <see cref="FormattedText"/>.</param>
        /// <param name="_Point0">The starting point.</param>
        /// <param name="_ClippingRect">The clipping rectangle.</param>
        /// <param name="_Clip">Determines if the text should be clipped or not.</param>
        public static void DrawText( this DrawingContext _DrawingContext, FormattedText _FormattedText, Point _Point0, Rect _ClippingRect, bool _Clip = true )
        {
            // Text is never cut. It is skipped only when its whole Width x Height box, starting at
            // the origin, misses the clip rect, so partly visible text draws in full.
            if( _Clip && ( !_ClippingRect.IntersectsWith( new Rect( _Point0, new Size( _FormattedText.Width, _FormattedText.Height ) ) ) ) )
            {
                return;
            }

            _DrawingContext.DrawText( _FormattedText, _Point0 );
        }

        /// <summary>
        /// Draws a <see cref="Rect"/> which is clipped against the given clip rectangle. It also allows adding an offset to its top left corner after the clipping calculation is applied.
        /// </summary>
        /// <param name="_DrawingContext">The drawing context the line should be drawn in.</param>
        /// <param name="_Brush">The <see cref="Brush"/> the rectangle should be drawn with.</param>
        /// <param name="_Pen">The <see cref="Pen"/> the rectangle should be drawn with.</param>
        /// <param name="_Rect">The <see cref="Rect"/>.</param>
        /// <param name="_ClippingRect">The clipping rectangle.</param>
        /// <param name="_PositionOffset">The offset which should be added to the rects top left corner.</param>
        /// <param name="_Clip">Determines if the rectangle should be clipped or not.</param>
        public static void DrawRectangle( this DrawingContext _DrawingContext, Brush _Brush, Pen _Pen, Rect _Rect, Rect _ClippingRect, Point? _PositionOffset = default ( Point? ), bool _Clip = true )
        {
            var r = _Rect;

            // The offset is applied before clipping, so the shifted rect is the one intersected. A
            // rect at (0,0,10,10) with offset (5,5) becomes (5,5,10,10).
            if( _PositionOffset != null )
            {
                r.X = r.X + _PositionOffset.Value.X;
                r.Y = r.Y + _PositionOffset.Value.Y;
            }

            if( _Clip )
            {
                // Intersect turns r into Rect.Empty when there is no overlap. A rect that only
                // touches the clip edge becomes zero-sized rather than Empty, and is still drawn.
                r.Intersect( _ClippingRect );

                if( r == Rect.Empty )
                {
                    return;
                }
            }

            // The rect is drawn at its clipped size, so the pen outline runs along the clip edge.
            _DrawingContext.DrawRectangle( _Brush, _Pen, r );
        }
    }
}
