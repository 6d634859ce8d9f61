namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// None comes last and is therefore not the default value of this enum.
    /// </summary>
    public enum EnumAxisRepresentationType
    {
        Linear,
        Spindle,
        Turret,
        BAxis,
        None
    }
}
