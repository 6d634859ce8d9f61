using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Values the function classes keep on the NormalLinearMove that it does not declare.</summary>
    public partial class NormalLinearMove
    {
        /// <summary>Value the function classes keep on the NormalLinearMove (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ChamferFactor { get; set; }

        /// <summary>Value the function classes keep on the NormalLinearMove (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ChamferRadius { get; set; }

        /// <summary>Value the function classes keep on the NormalLinearMove (the dialects set or read it; nothing else declares it).</summary>
        public int WeightCylinder { get; set; }

        /// <summary>Value the function classes keep on the NormalLinearMove (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter FeedRateMode { get; set; }
    }
}
