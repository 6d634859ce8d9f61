namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// File dialog filters of the subprogram utilities.
    /// </summary>
    internal static class FilterProvider
    {
        /// <summary>Subprogram files as SubProgramUtils writes and scans them (*.ISO_OD).</summary>
        public static readonly string SubProgramOdFilePath = "*.ISO_OD|*.ISO_OD";
    }
}
