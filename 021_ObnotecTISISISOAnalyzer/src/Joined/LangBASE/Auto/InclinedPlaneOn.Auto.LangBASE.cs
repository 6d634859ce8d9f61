using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.InclinedPlane
{
    /// <summary>Values the function classes keep on the InclinedPlaneOn that it does not declare.</summary>
    public partial class InclinedPlaneOn
    {
        /// <summary>Value the function classes keep on the InclinedPlaneOn (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> I { get; set; }

        /// <summary>Value the function classes keep on the InclinedPlaneOn (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> J { get; set; }

        /// <summary>Value the function classes keep on the InclinedPlaneOn (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> K { get; set; }
    }
}
