namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>Execution flags the analyzer's interpreter sets on a movement.</summary>
    public abstract partial class Movement
    {
        /// <summary>The movement takes forward-execution priority.</summary>
        public bool IsExecutionInfoForward { get; set; }

        /// <summary>Forward-execution flag of the IDevice channel the movement is synchronised with.</summary>
        public bool IsIdeviceExecutionInfoForward { get; set; }

        /// <summary>Distance before the end at which a movement that stops with a delay starts to stop (DISC).</summary>
        public double ExactStopDistance { get; set; }

        /// <summary>Normalised path velocity interpolation was on for the movement.</summary>
        public bool IPO_NORM_PATH_VELO { get; set; }

        /// <summary>Smoothing interpolation was on for the movement.</summary>
        public bool IPO_SMOOTH { get; set; }

        /// <summary>Polynomial interpolation was on for the movement.</summary>
        public bool IPO_POLY { get; set; }

        /// <summary>Acceleration of the channel the movement is made with.</summary>
        public double Acceleration { get; set; }

        /// <summary>Thread-cutting type of the movement; null when none.</summary>
        public FunctionData ThreadCuttingType { get; set; }
    }
}
