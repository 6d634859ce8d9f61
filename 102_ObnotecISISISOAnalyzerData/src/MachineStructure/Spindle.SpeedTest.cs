namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    // The main program's speed test (027 DocumentAnalyzer.TestLimitUsedSpeedMaximal) checks the spindles
    // by their number.
    public partial class Spindle
    {
        /// <summary>The spindle's number (<see cref="Number"/>).</summary>
        public int SpindleID => Number;
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    // The speed test reads the part the spindle holds, the spindle's length and
    // its station position (named in the error it raises).
    public partial class Spindle
    {
        /// <summary>The part held by the spindle.</summary>
        public SpindlePart Part { get; set; } = new SpindlePart();

        /// <summary>Length of the spindle's part.</summary>
        public double Length { get; set; }

        /// <summary>Station position of the spindle.</summary>
        public int StationPosition { get; set; }
    }

    /// <summary>The part held by a spindle: its diameter and feed coefficient.</summary>
    public class SpindlePart
    {
        public double Diameter { get; set; }

        public double CoeffFeed { get; set; }
    }
}
