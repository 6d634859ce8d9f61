namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Starts at one, so a zero value matches no member.
    /// </summary>
    public enum EnumCoderSpindleType
    {
        Digital = 1,
        Analog = 2,
        // Coder type of the EvoDECO 20 PTO machine's S11 spindle.
        OmitCoxingProtection = 3
    }
}
