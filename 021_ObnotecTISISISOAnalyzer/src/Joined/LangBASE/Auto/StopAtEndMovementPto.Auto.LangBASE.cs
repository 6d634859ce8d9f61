
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.StopAtEndMove
{
    /// <summary>Values the function classes keep on the StopAtEndMovementPto that it does not declare.</summary>
    public partial class StopAtEndMovementPto
    {
        /// <summary>Value the function classes keep on the StopAtEndMovementPto (the dialects set or read it; nothing else declares it).</summary>
        public bool Element { get; set; }

        /// <summary>Value the function classes keep on the StopAtEndMovementPto (the dialects set or read it; nothing else declares it).</summary>
        public bool IsResetting { get; set; }

        /// <summary>Value the function classes keep on the StopAtEndMovementPto (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> Level { get; set; }
    }
}
