namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Status of multi program mode of the machine
    /// </summary>
    public enum EnumMultiProgramStatus
    {
        /// <summary>
        /// Machine is not performing any actions related to multi program mode
        /// </summary>
        Stopped,

        /// <summary>
        /// Machine is loading program in multi program mode
        /// </summary>
        Loading,

        /// <summary>
        /// Machine is waiting for ciclye start to perform a program in machine
        /// </summary>
        Running,

        /// <summary>
        /// Machine is ready to execute any program from multi program mode
        /// </summary>
        Ready,

        /// <summary>
        /// Machine is in test mode and is not ready to execute any program form the multi program mode
        /// </summary>
        Test
    }

    /// <summary>
    /// Status of an individual program of the mullti program mode
    /// </summary>
    public enum EnumMultiProgramProgramStatus
    {
        /// <summary>
        /// Program is stand by and will not be executable
        /// </summary>
        Inactive,

        /// <summary>
        /// Program is waiting to be loaded into the machine
        /// </summary>
        Waiting,

        /// <summary>
        /// Program is loading into the machine
        /// </summary>
        Loading,

        /// <summary>
        /// Program is being executed into the machine 
        /// </summary>
        Running,

        /// <summary>
        /// Program is completed loading to the machine
        /// </summary>
        Done,

        /// <summary>
        /// Program will be loaded when machine is ready
        /// </summary>
        Ready,

        /// <summary>
        /// Machine is running in test mode
        /// </summary>
        Test
    }
}
