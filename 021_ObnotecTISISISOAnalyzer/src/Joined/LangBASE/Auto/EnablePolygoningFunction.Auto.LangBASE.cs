using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning
{
    /// <summary>Values the function classes keep on the EnablePolygoningFunction that it does not declare.</summary>
    public partial class EnablePolygoningFunction
    {
        /// <summary>Value the function classes keep on the EnablePolygoningFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> AngleA { get; set; }

        /// <summary>Value the function classes keep on the EnablePolygoningFunction (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> AxisProperty { get; set; }
    }
}
