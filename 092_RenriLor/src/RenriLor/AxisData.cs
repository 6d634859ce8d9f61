using MeldeRix;
using System.Windows;

namespace RenriLor
{
    internal class AxisData
    {
        internal Point2d<float> NameLocation, Begin, End;

        internal Point2d<float>[] Head; // Head's  First point is pointing on the end of the Axis, Second is on the angle such that form 45 degree angle.  Third is above the end of the Axis, and perpendicular to the Axis.


        internal float LabelLineSize;
        internal float LabelingStepLength;

        public AxisData()
        {
            this.NameLocation = new Point2d<float>();
            this.Begin = new Point2d<float>();
            this.End = new Point2d<float>();
            // Head always holds exactly three points, which start as null entries; NameLocation,
            // Begin and End are never null after construction.
            this.Head = new Point2d<float>[3];
        }
    }
}
