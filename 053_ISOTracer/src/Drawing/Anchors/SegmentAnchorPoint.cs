/*
 * An anchor tied to a single point: setting Point or calling Move keeps that point and the centre
 * of the drawn circle in step.
 */
using ISOTracer.Functions;

namespace ISOTracer.Drawing.Anchors
{
    using Data.System;

    internal class SegmentAnchorPoint : AnchorPointBase
    {
        /// <summary>
        /// Point
        /// </summary>
        private Point m_Point;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_Point"></param>
        public SegmentAnchorPoint(FunctionBase _Function, Point _Point) : base(_Function)
        {
            Point = _Point;
        }

        /// <summary>
        /// Point
        /// </summary>
        public Point Point
        {
            get => m_Point;
            set
            {
                m_Point = value;
                // A null point is stored, but the circle centre stays where it was.
                if (value != null)
                {
                    m_EllipseGeometry.Center = new System.Windows.Point(value.X, value.Y);
                }
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Builds a new anchor from clones of the function and the point, either of which may
            // be null.
            return new SegmentAnchorPoint((FunctionBase) Function?.Clone(), (Point) Point?.Clone());
        }

        /// <summary>
        /// Move
        /// </summary>
        /// <param name="_X"></param>
        /// <param name="_Y"></param>
        public override void Move(double _X, double _Y)
        {
            // Writes into the existing Point object in place, so any other holder of that object
            // sees the new coordinates, then moves the circle.
            Point.X = _X;
            Point.Y = _Y;
            base.Move(_X, _Y);
        }
    }
}
