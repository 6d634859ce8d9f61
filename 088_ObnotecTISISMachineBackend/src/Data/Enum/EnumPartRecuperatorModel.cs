namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Existing types of part recuperator
    /// </summary>
    public enum EnumPartRecuperatorModel
    {
        /// <summary>
        /// Unknow part recuperator
        /// </summary>
        None,

        /// <summary>
        /// Motorised part recuperator
        /// </summary>
        Motorised,

        /// <summary>
        /// Pneumatic part recuperator
        /// </summary>
        Pneumatic
    }
}
