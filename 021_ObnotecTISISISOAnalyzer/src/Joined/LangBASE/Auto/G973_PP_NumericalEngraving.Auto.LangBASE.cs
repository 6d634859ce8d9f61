using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G973_PP_NumericalEngraving that it does not declare.</summary>
    public partial class G973_PP_NumericalEngraving
    {
        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Advance { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Angle { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Depth2 { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Depth3 { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Diameter { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> From { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> RealX { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> StringToEngrave { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> To { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Width { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ZDeviation { get; set; }
    }
}
