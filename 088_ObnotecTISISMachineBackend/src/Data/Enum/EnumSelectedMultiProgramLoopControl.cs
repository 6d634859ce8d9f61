namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Loop mode for the selected multi program
    /// </summary>
    public enum EnumSelectedMultiProgramLoopControl
    {
        /// <summary>
        /// No loop
        /// </summary>
        Inactive,

        /// <summary>
        /// Endless loop
        /// </summary>
        Endless,

        /// <summary>
        /// Finite number of loops
        /// </summary>
        Count
    }
}
