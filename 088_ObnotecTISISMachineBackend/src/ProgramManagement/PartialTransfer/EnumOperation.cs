namespace Obnotec.TISIS.MachineBackend.ProgramManagement.PartialTransfer
{
    /// <summary>
    /// Represents the different types of transfer operations
    /// </summary>
    public enum EnumOperation
    {
        /// <summary>
        /// Programm has been created
        /// </summary>
        New,

        /// <summary>
        /// Program has been replaced
        /// </summary>
        Replace,

        /// <summary>
        /// Program has been deleted
        /// </summary>
        Delete
    }
}
