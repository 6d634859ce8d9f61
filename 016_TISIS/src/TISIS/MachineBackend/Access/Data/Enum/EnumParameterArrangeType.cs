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
        /// <summary>
        /// Attributes read from the diagnostic information: none, or processed by the CNC.
        /// </summary>
        None = Independent,
        Processed = 5,
    }
}
