// The generator's construction over a machine, as the main program's document
// analyzer builds it (new Generator(machine, tolerance, simulator)). It is the constructor and state of
// TISIS/Generator/Generator.cs, which the csproj leaves out with the rest of the generation core; the
// table of channel sizes is keyed by the machine channel's number (Channel declares no IndexChannel).
using System;
using System.Collections.Generic;
using App.Holders;
using Obnotec.TISIS.Database;
using TISIS.Generator.Data;

namespace TISIS.Generator
{
    public partial class Generator
    {
        MachineBase machine;

        bool isSimulator;
        double warningLimitSoftInterval;
        Dictionary<int, TableChannelSizePto> tableChannelSizes;

        /// <summary>
        /// Initializes the Machine and read all the relevant values: Number of channels, axis, spindles etc.
        /// </summary>
        public Generator(MachineBase _Machine, double _IntervalSoftLimit = -0.5, bool _IsSimulator = false)
        {
            machine = _Machine;
            // The interval passed in is raised to at least the configured minimum (a hidden constant).
            WarningLimitSoftInterval = Math.Max(_IntervalSoftLimit, EmbeddedResourceReader.ReadInt32(2536));
            isSimulator = _IsSimulator;

            // One table of channel sizes per channel of the machine.
            TableChannelSizes = new Dictionary<int, TableChannelSizePto>();
            foreach (var ch in machine.Channels)
            {
                TableChannelSizes.Add(ch.ChannelNumber, new TableChannelSizePto());
            }
        }

        /// <summary>Parameterless construction (the machine is not known yet), which derived generators use.</summary>
        public Generator()
        {
        }

        /// <summary>
        /// Soft limit warning interval
        /// </summary>
        public double WarningLimitSoftInterval { get => warningLimitSoftInterval; set => warningLimitSoftInterval = value; }

        /// <summary>
        /// The Machine information for future analysis
        /// </summary>
        public MachineBase Machine { get => machine; }

        /// <summary>The generator works for the simulator (no machine connected).</summary>
        public bool IsSimulator { get => isSimulator; }

        /// <summary>
        /// A new structure with all the Information of the Table 5 regardless the postprocessor
        /// </summary>
        public Dictionary<int, TableChannelSizePto> TableChannelSizes { get => tableChannelSizes; set => tableChannelSizes = value; }
    }
}
