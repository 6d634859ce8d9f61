using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Threading
{
    /// <summary>Values the function classes keep on the EnableThreading that it does not declare.</summary>
    public partial class EnableThreading
    {
        /// <summary>Value the function classes keep on the EnableThreading (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> C { get; set; }
    }
}
