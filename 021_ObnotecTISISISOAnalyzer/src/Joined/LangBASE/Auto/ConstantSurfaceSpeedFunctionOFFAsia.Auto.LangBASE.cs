
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values the function classes keep on the ConstantSurfaceSpeedFunctionOFFAsia that it does not declare.</summary>
    public partial class ConstantSurfaceSpeedFunctionOFFAsia
    {
        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedFunctionOFFAsia (the dialects set or read it; nothing else declares it).</summary>
        public bool BModified { get; set; }
    }
}
