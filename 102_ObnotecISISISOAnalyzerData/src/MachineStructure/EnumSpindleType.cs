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
        None
    }
}
