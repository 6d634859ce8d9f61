namespace TISIS.MachineBackend.Access.Data.Enum
{
    /// <summary>
    /// Implicit values from zero in the order listed; keep the order.
    /// </summary>
    public enum EnumParameterArrangeType
    {
        Independent = 0,
        Axis,
        Spindle,
        Path,
        MachineGroup,
    }
}
