using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>
    /// Values the analyzer's function classes keep on a movement that the movement model does not declare.
    /// </summary>
    public abstract partial class Movement
    {
        /// <summary>Feed computed for the movement by the interpreter.</summary>
        public double NominalComputedFeed { get; set; }

        /// <summary>Segments of the additional axes that move with the movement.</summary>
        public List<AxisSegment> AdditionalAxis { get; set; } = new List<AxisSegment>();

        /// <summary>Program line (NC line counter) of the movement.</summary>
        public int NcLine { get; set; }

        public int ActionNumber { get; set; }

        public bool HasDelayedStop { get; set; }

        public bool IsSynchronized { get; set; }

        public bool IsFeedModeRevolutionLinked { get; set; }

        public bool IPO_SPLINE { get; set; }

        public bool IPO_BSPLINE { get; set; }

        public bool JustOnPlanes { get; set; }

        public bool IsZAxisMovement { get; set; }

        public double ReferenceFeedFactor { get; set; }
    }
}
