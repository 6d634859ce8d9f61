namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Type of correction asked
    /// </summary>
    public enum EnumCorrectorType
    {
        /// <summary>
        /// Geometry correction
        /// </summary>
        Geometry = 0,

        /// <summary>
        /// User wear correction
        /// </summary>
        UserWear = 1,

        /// <summary>
        /// Linear correction
        /// </summary>
        LinearCorrection = 2,

        /// <summary>
        /// External correction
        /// </summary>
        ExternalCorrection = 3
    }
}
