using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the InputOutputStateReading that it does not declare.</summary>
    public partial class InputOutputStateReading
    {
        /// <summary>Value the function classes keep on the InputOutputStateReading (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Offset_Output1 { get; set; }

        /// <summary>Value the function classes keep on the InputOutputStateReading (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Offset_Output2 { get; set; }

        /// <summary>Value the function classes keep on the InputOutputStateReading (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Output1 { get; set; }

        /// <summary>Value the function classes keep on the InputOutputStateReading (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Output2 { get; set; }
    }
}
