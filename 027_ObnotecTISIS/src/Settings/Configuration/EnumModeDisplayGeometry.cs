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
        TwoLevel,

        // Named by the main program's converters.
        eoBoth
        ,
        // Named by the tools settings: both absolute and relative values.
        AbsoluteAndRelative = eoBoth,
        // Named by the tools view's article geometry: values shown with the default-geometry
        // correction (A) or as stored in the database (DB).
        A = 10,
        DB = 11,
        // Named by the print helper's tool sheet: geometry values shown as absolute positions
        // (shifted by the tool's position).
        Absolute = 12
    };
}
