using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
    /// <summary>Values the function classes keep on the TurboVariables that it does not declare.</summary>
    public partial class TurboVariables
    {
        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G_0 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G_1 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G_10 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G_11 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> G_2 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G_3 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> G_4 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> G_5 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> G_6 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> G_7 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G_8 { get; set; }

        /// <summary>Value the function classes keep on the TurboVariables (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> G_9 { get; set; }
    }
}
