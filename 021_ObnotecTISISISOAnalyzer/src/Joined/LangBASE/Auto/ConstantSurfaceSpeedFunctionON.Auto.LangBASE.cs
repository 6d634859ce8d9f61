
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values the function classes keep on the ConstantSurfaceSpeedFunctionON that it does not declare.</summary>
    public partial class ConstantSurfaceSpeedFunctionON
    {
        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionON (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> SpindleSpeedMaximum { get; set; }
    }
}
