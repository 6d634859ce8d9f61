
namespace Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval
{
    /// <summary>Values the function classes keep on the ChipsRemovalFacing that it does not declare.</summary>
    public partial class ChipsRemovalFacing
    {
        /// <summary>Value the function classes keep on the ChipsRemovalFacing (the dialects set or read it; nothing else declares it).</summary>
        public bool IsPromptFunction { get; set; }
    }
}
