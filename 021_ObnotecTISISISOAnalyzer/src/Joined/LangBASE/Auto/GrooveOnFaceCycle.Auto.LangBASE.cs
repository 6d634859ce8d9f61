
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    /// <summary>Values the function classes keep on the GrooveOnFaceCycle that it does not declare.</summary>
    public partial class GrooveOnFaceCycle
    {
        /// <summary>Value the function classes keep on the GrooveOnFaceCycle (the dialects set or read it; nothing else declares it).</summary>
        public int KMIR { get; set; }
    }
}
