namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Machine data the ISO analyzer (021) reads.
    /// </summary>
    public partial class MachineDefinition
    {
        /// <summary>
        /// Lower bound of the axis ranges of the machine.
        /// </summary>
        public double MinimumRange { get; set; }

        /// <summary>
        /// Upper bound of the axis ranges of the machine.
        /// </summary>
        public double MaximumRange { get; set; }

        /// <summary>
        /// Language the machine's programs are written in.
        /// </summary>
        public Languages Language { get; set; }

        /// <summary>
        /// Steps of different channels that overlap in time are checked against each other (the
        /// same spindle started and stopped, the same axis switched).
        /// </summary>
        public bool CheckChannelConflicts { get; set; }

        /// <summary>
        /// Degrees of a full rotation of the turret.
        /// </summary>
        public const double FullRotation360 = 360.0;

        /// <summary>
        /// Number of heads of the machine's turret.
        /// </summary>
        public double Heads { get; set; }

        /// <summary>
        /// Head of the turret that is in position at the start of a program.
        /// </summary>
        public double DefaultHead { get; set; }

        /// <summary>
        /// Runtime state of the machine during an analysis.
        /// </summary>
        public MachineRuntimeData RuntimeData { get; set; } = new MachineRuntimeData();
    }
}
