
namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
    /// <summary>Values the function classes keep on the ReleaseSwitchingAxesZ that it does not declare.</summary>
    public partial class ReleaseSwitchingAxesZ
    {
        /// <summary>Value the function classes keep on the ReleaseSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public bool Element { get; set; }

        /// <summary>Value the function classes keep on the ReleaseSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public bool IsReleased { get; set; }

        /// <summary>Value the function classes keep on the ReleaseSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public bool Synchronize { get; set; }

        /// <summary>Value the function classes keep on the ReleaseSwitchingAxesZ (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> Level { get; set; }
    }
}
