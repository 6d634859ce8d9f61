namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    /// <summary>
    /// Enumeration used to define the state of a light
    /// </summary>
    public enum EnumConfigurableLight
    {
        /// <summary>
        /// Identify a light as extinguished
        /// </summary>
        LightOff,

        /// <summary>
        /// Identify a light as lit
        /// </summary>
        LightOn,

        /// <summary>
        /// Identify a light as blinking
        /// </summary>
        LightBlinking
    }
}
