namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Available display mode for geometry in library
    /// </summary>
    public enum EnumModeDisplayGeometry
    {
        /// <summary>
        /// Simple is value 0, so it is the default.
        /// </summary>
        Simple,
        TwoLevel
    };
}
