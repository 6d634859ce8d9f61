
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values the function classes keep on the ConstantSurfaceSpeedFunctionONAsia that it does not declare.</summary>
    public partial class ConstantSurfaceSpeedFunctionONAsia
    {
        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionONAsia (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> IndexHoldingCutType { get; set; }
    }
}
