using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the ProgramInitialisationCounterSpindleChannel that it does not declare.</summary>
    public partial class ProgramInitialisationCounterSpindleChannel
    {
        /// <summary>Value the function classes keep on the ProgramInitialisationCounterSpindleChannel (the dialects set or read it; nothing else declares it).</summary>
        public bool Changed { get; set; }

        /// <summary>Value the function classes keep on the ProgramInitialisationCounterSpindleChannel (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ProgramNumber { get; set; }
    }
}
