namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Material is zero and is what an unset field holds.
    /// </summary>
    public enum EnumSpindleType
    {
        Material,
        Tool,
        // No spindle type, as the analyzer's polygoning function checks for it.
        None,
        Main,
        Auxiliary,
        // Spindle types the DECO and EvoDECO ISO machine plug-ins give their spindles (group B).
        Rotary,
        Feedrate,
        ObnotecACN,
        // Guide-bush spindle, as the Swiss DT13 S machine (plug-in 031) names it.
        GuideBush,
        Standard,
        Gear,
        CONTINUOUS_ROTARY,
        INDEXABLE,
        MainSpindleTransferWithCounterSpindle,
        // Spindle types as the EvoDECO PTO machines name them (035: Shaft, Counter; 084: Primary, Secondary).
        Shaft,
        Counter,
        Primary,
        Secondary
    }
}
