
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>Values the function classes keep on the SetZXPlaneFunction that it does not declare.</summary>
    public partial class SetZXPlaneFunction
    {
        /// <summary>Value the function classes keep on the SetZXPlaneFunction (the dialects set or read it; nothing else declares it).</summary>
        public bool G18 { get; set; }
    }
}
