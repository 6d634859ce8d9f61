
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values the function classes keep on the SetXYPlaneFunction that it does not declare.</summary>
    public partial class SetXYPlaneFunction
    {
        /// <summary>Value the function classes keep on the SetXYPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool G18 { get; set; }

        /// <summary>Value the function classes keep on the SetXYPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool G19 { get; set; }
    }
}
