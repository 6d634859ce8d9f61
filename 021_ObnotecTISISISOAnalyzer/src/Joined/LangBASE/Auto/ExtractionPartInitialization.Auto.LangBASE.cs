
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the ExtractionPartInitialization that it does not declare.</summary>
    public partial class ExtractionPartInitialization
    {
        /// <summary>Value the function classes keep on the ExtractionPartInitialization (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> Anticipation { get; set; }

        /// <summary>Value the function classes keep on the ExtractionPartInitialization (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> C { get; set; }

        /// <summary>Value the function classes keep on the ExtractionPartInitialization (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> X { get; set; }

        /// <summary>Value the function classes keep on the ExtractionPartInitialization (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> Y { get; set; }
    }
}
