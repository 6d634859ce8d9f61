namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Value the spindle functions keep on the constant surface speed data that it does not declare.
    /// </summary>
    public partial class ConstantSurfaceSpeedParameter
    {
        /// <summary>Name of the spindle the surface speed applies to.</summary>
        public string SpindleName { get; set; }
    }
}
