
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the VariableInitializationElement that it does not declare.</summary>
    public partial class VariableInitializationElement
    {
        /// <summary>Value the function classes keep on the VariableInitializationElement (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> D { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationElement (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> H { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationElement (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> T { get; set; }
    }
}
