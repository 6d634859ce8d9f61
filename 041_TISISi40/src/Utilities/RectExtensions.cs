using System.Windows;

namespace TISIS.i40.Utilities
{
    /// <summary>
    ///     Wraps static functions which extend the System.Windows.Rect class by additional functions such as clipping lines to
    ///     a rect.
    /// </summary>
    public static class RectExtensions
    {
        #region Enum Codes

        // Cohen–Sutherland clipping algorithm clips a line from
        // P0 = (x0, y0) to P1 = (x1, y1) against a rectangle with
        // diagonal from (xmin, ymin) to (xmax, ymax).
        private const int INSIDE = 0; // 0000
        private const int LEFT = 1; // 0001
        private const int RIGHT = 2; // 0010
        /// <summary>
        /// Y grows downward in WPF. BOTTOM is set for Y below Rect.Top and TOP for Y beyond
        /// Rect.Bottom, and the intersection branches below pair the bits the same way.
        /// </summary>
        private const int BOTTOM = 4; // 0100
        private const int TOP = 8; // 1000

        #endregion Enum Codes

        #region Methods

        /// <summary>
        ///     Clips the given line to the given <see cref="Rect" />. Reference http://en.wikipedia.org/wiki/Cohen%E2%80%93Sutherland_algorithm.
        /// </summary>
        /// <param name="_ClipRect">The clip rectangle.</param>
        /// <param name="_P0">The line to clip, start point.</param>
        /// <param name="_P1">The line to clip, end point.</param>
        /// <returns>Indicates if the line is visible within the clip rect.</returns>
        public static bool ClipLine( this Rect _ClipRect, ref Point _P0, ref Point _P1 )
        {
            // Outcodes for P0, P1, and whatever point lies outside the clip rectangle
            var outcode0 = RectExtensions.ComputeOutCode( _ClipRect, _P0 );
            var outcode1 = RectExtensions.ComputeOutCode( _ClipRect, _P1 );
            // Each pass moves one outside endpoint onto a clip edge and recomputes its outcode,
            // until the segment is fully inside or rejected. The ref points are overwritten along
            // the way, even when the line is finally rejected.
            while( true )
            {
                if( ( outcode0 | outcode1 ) == 0 )
                {
                    // Bitwise OR is 0.
                    // Trivially accept and get out of loop
                    return true;
                }
                if( ( outcode0 & outcode1 ) != 0 )
                {
                    // Bitwise AND is not 0.
                    // (implies both end points are in the same region outside the window).
                    // Reject and get out of loop
                    return false;
                }
                // failed both tests, so calculate the line segment to clip
                // from an outside point to an intersection with clip edge
                var p = new Point();

                // At least one endpoint is outside the clip rectangle; pick it.
                var outcodeOut = outcode0 != 0 ? outcode0 : outcode1;
                // Now find the intersection point;
                // Use formulas y = y0 + slope * (x - x0), x = x0 + (1 / slope) * (y - y0)
                if( ( outcodeOut & TOP ) != 0 )
                { // Point is above the clip rectangle
                    // Only reached when this endpoint has TOP and the other does not, so P1.Y -
                    // P0.Y is never zero here.
                    p.X = ( _P0.X + ( ( ( _P1.X - _P0.X ) ) * ( ( _ClipRect.Bottom - _P0.Y ) ) / ( _P1.Y - _P0.Y ) ) );
                    p.Y = _ClipRect.Bottom;
                }
                else if( ( outcodeOut & BOTTOM ) != 0 )
                { // Point is below the clip rectangle
                    // With P0=(0,-10), P1=(20,10) and Top=0: X = 0 + 20*(0+10)/(10+10) = 10, so P0
                    // becomes (10,0).
                    p.X = ( _P0.X + ( ( ( _P1.X - _P0.X ) ) * ( ( _ClipRect.Top - _P0.Y ) ) / ( _P1.Y - _P0.Y ) ) );
                    p.Y = _ClipRect.Top;
                }
                else if( ( outcodeOut & RIGHT ) != 0 )
                {
                    // Point is to the right of clip rectangle
                    p.Y = ( _P0.Y + ( ( ( _P1.Y - _P0.Y ) ) * ( ( _ClipRect.Right - _P0.X ) ) / ( _P1.X - _P0.X ) ) );
                    // Only reached when the endpoints differ in the RIGHT bit, so P1.X - P0.X is
                    // not zero. The LEFT branch below holds the same rule for the LEFT bit.
                    p.X = _ClipRect.Right;
                }
                else if( ( outcodeOut & LEFT ) != 0 )
                {
                    // Point is to the left of clip rectangle
                    p.Y = ( _P0.Y + ( ( ( _P1.Y - _P0.Y ) ) * ( ( _ClipRect.Left - _P0.X ) ) / ( _P1.X - _P0.X ) ) );
                    p.X = _ClipRect.Left;
                }

                // Now we move outside point to intersection point to clip
                // and get ready for next pass.
                if( outcodeOut == outcode0 )
                {
                    // Only the endpoint picked as outcodeOut moves. When both are outside, P0 is
                    // clipped first.
                    _P0 = p;
                    outcode0 = RectExtensions.ComputeOutCode( _ClipRect, _P0 );
                }
                else
                {
                    _P1 = p;
                    outcode1 = RectExtensions.ComputeOutCode( _ClipRect, _P1 );
                }
            }
        }

        // Compute the bit code for a point (x, y) using the clip rectangle
        // bounded diagonally by (xmin, ymin), and (xmax, ymax)
        private static int ComputeOutCode( Rect r, Point p )
        {
            var code = INSIDE; // initialised as being inside of r
            // The 0.0001 tolerance counts points within that distance of an edge as inside.
            // Intersection points carrying rounding error therefore do not trigger another pass.
            // For example, X = Left - 0.00005 is inside.
            if( r.Left - p.X > 0.0001 )
            {
                code |= LEFT;
            }
            else if( p.X - r.Right > 0.0001 )
            {
                code |= RIGHT;
            }
            if( r.Top - p.Y > 0.0001 )
            {
                code |= BOTTOM;
            }
            else if( p.Y - r.Bottom > 0.0001 )
            {
                code |= TOP;
            }
            return code;
        }

        #endregion Methods
    }
}
