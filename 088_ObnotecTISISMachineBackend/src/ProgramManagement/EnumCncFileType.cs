namespace Obnotec.TISIS.MachineBackend.ProgramManagement
{
    /// <summary>
    /// Existing types of file on CNC
    /// </summary>
    public enum EnumCncFileType
    {
        /// <summary>
        /// ISO program file
        /// </summary>
        ISO,

        /// <summary>
        /// PTO program file (subprogram)
        /// </summary>
        PTO,

        /// <summary>
        /// INFO file type (Link information files)
        /// </summary>
        INFO
    }
}
