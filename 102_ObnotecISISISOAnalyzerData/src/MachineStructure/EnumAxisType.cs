namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// The first member, Linear, is the default value of a field of this type.
    /// </summary>
    public enum EnumAxisType
    {
        Linear,
        SpindleAxis,
        RotaryAxis
    }
}
