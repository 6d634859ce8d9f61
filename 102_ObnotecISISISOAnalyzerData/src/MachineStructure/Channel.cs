/*
 * Groups one channel's axes and spindles, each keyed by name, with its position calculators and
 * tool reference geometry. The constructor creates these as empty containers and reads the last
 * spindle number and the not-used flag from ArrayDimensionResolver.
 */
using System.Collections.Generic;
using Support;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public partial class Channel
    {
        public Channel()
        {
            Axes = new Dictionary<string, Axis>();
            Spindles = new Dictionary<string, Spindle>();
            Positions = new List<PositionCalculator>();
            ToolsReferencePoint = new ToolsReferencePointGeometry();
            LastSpindleNumber = ArrayDimensionResolver.GetInt32(964);
            // A nonzero Int32 marks the channel as not used.
            NotUsedChannel = ArrayDimensionResolver.GetInt32(968) != 0;
        }

        public int LastSpindleNumber { get; set; }

        /// <summary>
        /// Not set by the constructor, so it stays 0 until assigned.
        /// </summary>
        public int ChannelNumber { get; set; }

        public bool NotUsedChannel { get; set; }

        public IDictionary<string, Axis> Axes { get; set; }

        public IDictionary<string, Spindle> Spindles { get; set; }

        /// <summary>
        /// Neither MaterialSpindleName nor MaterialSpindle is set by the constructor, so both are
        /// null until assigned.
        /// </summary>
        public string MaterialSpindleName { get; set; }

        public Spindle MaterialSpindle { get; set; }

        public List<PositionCalculator> Positions { get; set; }

        public ToolsReferencePointGeometry ToolsReferencePoint { get; set; }
    }
}
