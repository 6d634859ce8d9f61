
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    /// <summary>Values the function classes keep on the MultipleThreadingCycle that it does not declare.</summary>
    public partial class MultipleThreadingCycle
    {
        /// <summary>Value the function classes keep on the MultipleThreadingCycle (the dialects set or read it; nothing else declares it).</summary>
        public int KLIM { get; set; }

        /// <summary>Value the function classes keep on the MultipleThreadingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedText<int> XA { get; set; }

        /// <summary>Value the function classes keep on the MultipleThreadingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedText<int> XC { get; set; }

        /// <summary>Value the function classes keep on the MultipleThreadingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedText<double> ZB { get; set; }
    }
}
