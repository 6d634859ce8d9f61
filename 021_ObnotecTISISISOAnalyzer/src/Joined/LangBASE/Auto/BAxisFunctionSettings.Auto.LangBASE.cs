using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the BAxisFunctionSettings that it does not declare.</summary>
    public partial class BAxisFunctionSettings
    {
        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> HAxisTargetLocation { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsHAxisPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsJNumPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsKNumPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsPEPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsSPPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsVCPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsXAxisPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsYAxisPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsZAxisPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public bool IsZXPresent { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> JNumParam { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> KNumParam { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> PENumParam { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> SPNumParam { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> VCNumParam { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> XAxisTargetLocation { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> YAxisTargetLocation { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ZAxisTargetLocation { get; set; }

        /// <summary>Value the function classes keep on the BAxisFunctionSettings (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> ZXNumParam { get; set; }
    }
}
