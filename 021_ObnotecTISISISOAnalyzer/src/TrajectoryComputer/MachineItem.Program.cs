using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// What the NC to ISO program generator (ProgramGenerator) keeps per machine: the program and
    /// its movements, and the machine's kinematics, dynamics and post processor.
    /// </summary>
    public partial class MachineItem
    {
        /// <summary>Path of the NC program.</summary>
        public string ProgramPath { get; set; }

        /// <summary>Movements compiled from the NC program.</summary>
        public List<Movement> Movements { get; set; }

        /// <summary>MeldeRix machine model the program runs on.</summary>
        public MeldeRix.MachineDefinition Machine { get; set; }

        /// <summary>Kinematic chain of the machine.</summary>
        public MeldeRix.KinematicHelper Kinematics { get; set; }

        /// <summary>Dynamic limits of the machine.</summary>
        public MeldeRix.MachineDynamics MachineDynamics { get; set; }

        /// <summary>Post processor of the machine's post definition.</summary>
        public MeldeRix.PostProcessor PostProcessor { get; set; }
    }
}
