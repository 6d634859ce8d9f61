
namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
    /// <summary>Values the function classes keep on the ActivateSwitchingAxesZ that it does not declare.</summary>
    public partial class ActivateSwitchingAxesZ
    {
        /// <summary>Value the function classes keep on the ActivateSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public bool Element { get; set; }

        /// <summary>Value the function classes keep on the ActivateSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public bool IsSynchronized { get; set; }

        /// <summary>Value the function classes keep on the ActivateSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public bool Synchronize { get; set; }

        /// <summary>Value the function classes keep on the ActivateSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> Level { get; set; }
    }
}
