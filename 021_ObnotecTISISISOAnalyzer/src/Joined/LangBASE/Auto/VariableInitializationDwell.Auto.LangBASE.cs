
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the VariableInitializationDwell that it does not declare.</summary>
    public partial class VariableInitializationDwell
    {
        /// <summary>Value the function classes keep on the VariableInitializationDwell (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> P { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationDwell (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> SS { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationDwell (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> U { get; set; }

        /// <summary>Value the function classes keep on the VariableInitializationDwell (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> X { get; set; }
    }
}
