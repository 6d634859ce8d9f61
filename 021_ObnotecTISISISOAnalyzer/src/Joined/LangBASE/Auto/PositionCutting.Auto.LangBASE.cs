using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>Values the function classes keep on the PositionCutting that it does not declare.</summary>
    public partial class PositionCutting
    {
        /// <summary>Value the function classes keep on the PositionCutting (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> FinalX { get; set; }
    }
}
