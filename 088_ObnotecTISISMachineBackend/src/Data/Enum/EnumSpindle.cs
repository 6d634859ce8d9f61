namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Spindle mode to set on machine
    /// </summary>
    public enum EnumSpindleMode : short
    {
        /// <summary>
        /// Speed mode
        /// </summary>
        Speed,

        /// <summary>
        /// Positionning mode
        /// </summary>
        Positionning,

        /// <summary>
        /// Orientation mode
        /// </summary>
        Orientation
    }

    /// <summary>
    /// Type of cooling system of the spindle
    /// </summary>
    public enum EnumSpindleCoolingSystem
    {
        /// <summary>
        /// Standard cooling system
        /// </summary>
        Standard = 1,

        /// <summary>
        /// Cooler
        /// </summary>
        Cooler = 2,

        /// <summary>
        /// Heat exchanger
        /// </summary>
        HeatExchanger = 3
    }
}
