namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments
{
    /// <summary>
    /// Values the analyzer's function classes keep on an axis segment that the segment does not declare.
    /// </summary>
    public partial class AxisSegment
    {
        public bool HasMaxVelocity { get; set; }

        public bool ExactStop { get; set; }

        public double MaxVelocity { get; set; }

        public double AxisSpeed { get; set; }
    }
}
