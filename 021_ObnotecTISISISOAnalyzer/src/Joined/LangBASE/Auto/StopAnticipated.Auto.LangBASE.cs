
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the StopAnticipated that it does not declare.</summary>
    public partial class StopAnticipated
    {
        /// <summary>Value the function classes keep on the StopAnticipated (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> X { get; set; }

        /// <summary>Value the function classes keep on the StopAnticipated (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> Y { get; set; }

        /// <summary>Value the function classes keep on the StopAnticipated (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> Z { get; set; }
    }
}
