
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Values the function classes keep on the InterpretationDataChannel that it does not declare.</summary>
    public partial class InterpretationDataChannel
    {
        /// <summary>Value the function classes keep on the InterpretationDataChannel (the dialects set or read it; nothing else declares it).</summary>
        public bool UniX { get; set; }
    }
}
