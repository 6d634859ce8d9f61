using System.Collections.Generic;
using MeldeRix;

namespace AntiDebugging
{
    partial class ArcSegment
    {
        // Holders that set the segment's length and point list, whose setters are protected.
        private static class SelfHolder084
        {
            internal static void Invoke(ArcSegment segment, float length) { segment.Length = length; }
        }

        private static class ArcLengthAccessor
        {
            internal static void Invoke(ArcSegment segment, List<Point2d<float>> points) { segment.Points = points; }
        }
    }
}
