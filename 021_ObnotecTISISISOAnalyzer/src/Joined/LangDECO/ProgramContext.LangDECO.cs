using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>Values of the last tool indexing the DECO dialects keep on the program context (EvoDECO32ISO_10.EmitFunctionParameters.cs).</summary>
    public partial class ProgramContext
    {
        public FunctionParameter<int> LastToolNumberSaved { get; set; }
        public FunctionParameter<int> LastPartCounterNumberSaved { get; set; }
        public FunctionParameter<int> LastMagazineNumberSaved { get; set; }
        public FunctionParameter<double> LastSecondToolOffsetNumberSaved { get; set; }
    }
}
