namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Starts at one, so a zero value matches no member.
    /// </summary>
    public enum EnumCoderSpindleType
    {
        Digital = 1,
        Analog = 2
    }
}
