
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Threading
{
    /// <summary>Values the function classes keep on the DisableThreading that it does not declare.</summary>
    public partial class DisableThreading
    {
        /// <summary>Value the function classes keep on the DisableThreading (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> ChainThreadType { get; set; }
    }
}
