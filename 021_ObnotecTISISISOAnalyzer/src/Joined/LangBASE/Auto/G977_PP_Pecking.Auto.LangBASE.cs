using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G977_PP_Pecking that it does not declare.</summary>
    public partial class G977_PP_Pecking
    {
        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ChipBreakAccel { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ChipBreakSafetyDist { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> DeeperCut { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> DepthDegressFactor { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Disengage4kIfPara2_0 { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ElementaryDepth { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> FixMinEntryDelay { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> MinReEntryDelay { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> MinStepTimeLimit { get; set; }

        /// <summary>The dwell the G977 decoder (TMCISOLanguageBase.G977Pecking.cs) reads from the K word (plain data; it hides the base's Dwell step).</summary>
        public new FunctionParameter<double> Dwell { get; set; }
    }
}
