namespace Obnotec.TISIS.MachineBackend.HandwheelLightManagement
{
    /// <summary>
    /// Represents the color of a handwheel light
    /// </summary>
    public enum EnumHandwheelColor
    {
        /// <summary>
        /// No color, the light is off
        /// </summary>
        Off = 0,

        /// <summary>
        /// White colored light
        /// </summary>
        White = 1,

        /// <summary>
        /// Red colored light
        /// </summary>
        Red = 2,

        /// <summary>
        /// Green colored light
        /// </summary>
        Green = 3,

        /// <summary>
        /// Yellow colored light
        /// </summary>
        Yellow = 4,

        /// <summary>
        /// Blue colored light
        /// </summary>
        Blue = 5,

        /// <summary>
        /// Orange colored light
        /// </summary>
        Orange = 6,

        /// <summary>
        /// Violet colored light
        /// </summary>
        Violet = 7
    }
}
