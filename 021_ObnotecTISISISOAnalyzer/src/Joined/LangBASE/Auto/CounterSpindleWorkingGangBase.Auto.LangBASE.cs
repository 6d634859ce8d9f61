using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang
{
    /// <summary>Values the function classes keep on the CounterSpindleWorkingGangBase that it does not declare.</summary>
    public abstract partial class CounterSpindleWorkingGangBase
    {
        /// <summary>Value the function classes keep on the CounterSpindleWorkingGangBase (the dialects set or read it; nothing else declares it).</summary>
        public bool Changed { get; set; }

        /// <summary>Value the function classes keep on the CounterSpindleWorkingGangBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ProgramNumber { get; set; }

        /// <summary>Value the function classes keep on the CounterSpindleWorkingGangBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> RepetitionNumber { get; set; }

        /// <summary>Value the function classes keep on the CounterSpindleWorkingGangBase (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<float> Y { get; set; }
    }
}
