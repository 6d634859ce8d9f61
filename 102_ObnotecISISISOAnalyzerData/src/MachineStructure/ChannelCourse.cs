using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Strokes of a channel's X, Y and Z axes.
    /// </summary>
    public class ChannelCourse
    {
        public double MaxX { get; set; }

        public double MaxY { get; set; }

        public double MaxZ { get; set; }
    }

    /// <summary>
    /// Channel data the ISO analyzer (021) reads.
    /// </summary>
    public partial class Channel
    {
        /// <summary>
        /// Strokes of the channel's axes; null when the machine does not give them.
        /// </summary>
        public ChannelCourse Course { get; set; }

        /// <summary>
        /// Axes of the channel that are locked to each other.
        /// </summary>
        public List<MachineActions.LockElement> LockElements { get; set; } = new List<MachineActions.LockElement>();
    }
}
