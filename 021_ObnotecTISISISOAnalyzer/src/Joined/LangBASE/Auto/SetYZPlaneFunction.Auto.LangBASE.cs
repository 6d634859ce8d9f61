
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values the function classes keep on the SetYZPlaneFunction that it does not declare.</summary>
    public partial class SetYZPlaneFunction
    {
        /// <summary>Value the function classes keep on the SetYZPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool G19 { get; set; }
    }
}
