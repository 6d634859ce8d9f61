using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall
{
    /// <summary>Values the function classes keep on the SubProgramCall that it does not declare.</summary>
    public partial class SubProgramCall
    {
        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> AParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> BParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> CParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> DParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> HParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> IParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> JParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> KParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> LParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> MParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> NParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> OParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ProgramNumberParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> QParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> RParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> RepeatNTimesParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> SParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> SequenceNumberParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> TParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> XParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> YParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ZParameter { get; set; }
    }
}
