namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Drilling settings the base drilling cycles (Functions/Macros/FrontDrillingCycle.cs and
    /// DiameterDrillingCycle.cs, InitializeData) store on the channel from one cycle call to the next.
    /// </summary>
    public partial class DrillingParameter
    {
        /// <summary>Approach distance from the initial position.</summary>
        public double MoveFromInitialPosition { get; set; }

        /// <summary>Dwell at the bottom of the hole, in thousandths of a second.</summary>
        public int BottomHoleDwell { get; set; }

        /// <summary>Depth of one peck (Q).</summary>
        public int ValueOneStroke { get; set; }

        /// <summary>Number of repetitions.</summary>
        public int RepetitionNumber { get; set; }

        /// <summary>Hole depth along Z (front cycles).</summary>
        public double EndZPosition { get; set; }

        /// <summary>True when the depth was given on Z, false when on W.</summary>
        public bool IsZFunction { get; set; }

        /// <summary>Drilling feed of the front cycles.</summary>
        public double DrillingSpeed { get; set; }

        /// <summary>Hole end point on the radial axis (diameter cycles).</summary>
        public double HolePositionX { get; set; }

        /// <summary>True once a radial end point was given.</summary>
        public bool BothAxes { get; set; }

        /// <summary>Drilling feed of the diameter cycles.</summary>
        public double Feed { get; set; }
    }
}
