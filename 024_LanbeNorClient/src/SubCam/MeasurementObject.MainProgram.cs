using System;

namespace LanbeNor.Client.SubCam
{
    /// <summary>The measurement region's on-the-fly flag and bounds the main program's camera view reads.</summary>
    public partial class MeasurementObject
    {
        private bool pOnTheFly;

        /// <summary>Whether the region is measured on the fly (follows the measure pane's visibility).</summary>
        public bool OnTheFly
        {
            get { return pOnTheFly; }
            set { pOnTheFly = value;
            OnPropertyChanged("OnTheFly"); }
        }

        /// <summary>The region spanned by the first and second point.</summary>
        public MeasurementRegion Region
        {
            get { return new MeasurementRegion(this); }
        }
    }

    /// <summary>The rectangle between a measurement object's two points.</summary>
    public class MeasurementRegion
    {
        private readonly MeasurementObject m_Object;

        public MeasurementRegion(MeasurementObject _Object)
        {
            m_Object = _Object;
        }

        public Size Bounds
        {
            get
            {
                Point first = m_Object.FirstPoint.Position;
                Point second = m_Object.SecondPoint.Position;
                return new Size((int)Math.Abs(second.X - first.X), (int)Math.Abs(second.Y - first.Y));
            }
        }
    }
}
