namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Continuous is zero and so is the default when no value is set.
    /// </summary>
    public enum EnumAxisValueType
    {
        Continuous,
        Discrete
    }
}
