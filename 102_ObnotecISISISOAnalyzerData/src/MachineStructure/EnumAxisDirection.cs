namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Positions start at zero, so inserting a member shifts every later stored value.
    /// </summary>
    public enum EnumAxisDirection
    {
        X,
        Y,
        Z,
        A,
        B,
        C,
        XB,
        CT,
        CB
    }
}
