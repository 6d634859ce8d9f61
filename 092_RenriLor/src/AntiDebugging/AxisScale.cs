using MeldeRix;

namespace AntiDebugging
{
    /// <summary>
    /// One drawn axis of the graph, in drawing units: its two ends, the tick step and length,
    /// the three points of its arrow head (tip and the two base corners) and where its label goes.
    /// GraphAxes fills it; MovementGraphView draws it.
    /// </summary>
    internal class AxisScale
    {
        internal readonly Point2d<float> Start;
        internal readonly Point2d<float> End;
        internal readonly Point2d<float> LabelPosition;
        internal readonly Point2d<float>[] ArrowHead;
        internal float Step;
        internal float TickLength;

        public AxisScale()
        {
            Start = new Point2d<float>();
            End = new Point2d<float>();
            LabelPosition = new Point2d<float>();
            ArrowHead = new Point2d<float>[3];
        }

        /// <summary>
        /// The arrow head, drawn as points.
        /// </summary>
        internal Point2d<float>[] TickPoints
        {
            get { return ArrowHead; }
        }
    }
}
