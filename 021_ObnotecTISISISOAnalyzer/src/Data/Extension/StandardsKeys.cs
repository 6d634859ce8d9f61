namespace Obnotec.TISIS.ISOAnalyzer.Data.Extension
{
    /// <summary>
    /// Keys of the standard parameters (<see cref="StandardParameters"/>) that give the machines' feature switches their
    /// starting values (Data/Features).
    /// </summary>
    public static class StandardsKeys
    {
        /// <summary>Spindle indexing (FeaturesManagementBase.SpindleIndexingActive).</summary>
        public const string SPINDLE_INDEXING_ACTIVE = "SPINDLE_INDEXING_ACTIVE";

        /// <summary>Radius control (FeaturesManagementBase.ControlRadius).</summary>
        public const string CONTROL_RADIUS = "CONTROL_RADIUS";
    }
}
