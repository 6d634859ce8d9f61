
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Values the function classes keep on the InclinedPlaneParameter that it does not declare.</summary>
    public partial class InclinedPlaneParameter
    {
        /// <summary>Value the function classes keep on the InclinedPlaneParameter (the dialects set or read it; nothing else declares it).</summary>
        public double AngleOpen { get; set; }
    }
}
