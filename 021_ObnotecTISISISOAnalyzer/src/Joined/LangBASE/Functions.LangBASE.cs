using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>How a spindle stop ends, as the spindle stop decoder reads it from the G words of the block.</summary>
    public enum TerminationMode
    {
        SpindleDeceleration,
        ImmediateStop,
        SpindleDecelerationStop,
        SpindleDecelerationStop1,
        SpindleDecelerationStop2,
    }

    /// <summary>Value the spindle stop decoder keeps on the stop that the class does not declare.</summary>
    public partial class StopSpindle
    {
        /// <summary>How the stop ends.</summary>
        public TerminationMode StopMode { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>Whether each value the diameter drilling decoder (ISOLanguageBase.DecodeDiameterDrillingCycle.cs) keeps was given.</summary>
    public abstract partial class DiameterDrillingCycle
    {
        /// <summary>The block the decoded parameters come from.</summary>
        public Block NextPoint { get; set; }

        public bool IsTurningDiaInFirstCutSpecified { get { return this.TurningDiaInFirstCut != null && this.TurningDiaInFirstCut.HasValue; } }
        public bool IsDrillingLengthSpecified { get { return this.DrillingLength != null && this.DrillingLength.HasValue; } }
        public bool IsDwellSpecified { get { return this.Dwell != null && this.Dwell.HasValue; } }
        public bool IsFeedrateSpecified { get { return this.Feedrate != null && this.Feedrate.HasValue; } }
        public bool IsFeedrateRetreatSpecified { get { return this.FeedrateRetreat != null && this.FeedrateRetreat.HasValue; } }
        public bool IsSpeedSpecified { get { return this.Speed != null && this.Speed.HasValue; } }
        public bool IsMinimumSpindleSpeedSpecified { get { return this.MinimumSpindleSpeed != null && this.MinimumSpindleSpeed.HasValue; } }

        /// <summary>Dwell (E) the decoder keeps.</summary>
        public DecodedValue<double> Dwell { get; set; }

        /// <summary>Feed rate (F) the decoder keeps.</summary>
        public DecodedValue<double> Feedrate { get; set; }

        /// <summary>Spindle speed (S) the decoder keeps.</summary>
        public DecodedValue<int> Speed { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning
{
    /// <summary>Values the polygoning decoder (ISOLanguageBase.ModalAndPolygoningFunctions.cs) keeps on the function that it does not declare.</summary>
    public partial class EnablePolygoningFunction
    {
        public FunctionParameter<double> Distance { get; set; }

        public FunctionParameter<int> Mode { get; set; }
    }
}
