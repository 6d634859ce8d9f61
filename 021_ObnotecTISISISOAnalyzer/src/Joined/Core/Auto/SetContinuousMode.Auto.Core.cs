
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode
{
    /// <summary>Values the function classes keep on the SetContinuousMode that it does not declare.</summary>
    public partial class SetContinuousMode
    {
        /// <summary>Value the function classes keep on the SetContinuousMode (the dialects set or read it; nothing else declares it).</summary>
        public int ContinuousMode { get; set; }
    }
}
