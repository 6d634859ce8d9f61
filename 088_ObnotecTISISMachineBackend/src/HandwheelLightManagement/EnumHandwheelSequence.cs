namespace Obnotec.TISIS.MachineBackend.HandwheelLightManagement
{
    /// <summary>
    /// Represents the different animations or sequences existing for handwheel lights
    /// </summary>
    public enum EnumHandwheelSequence
    {
        /// <summary>
        /// The lights are fixed (not animating)
        /// </summary>
        Fixed = 0,

        /// <summary>
        /// The lights are animated in a rolling wheel like animation
        /// </summary>
        RollingWheel = 1,

        /// <summary>
        /// All the lights blink together in sync
        /// </summary>
        Blinking = 2,

        /// <summary>
        /// Blinking lights where the lights are divided in 2 groups
        /// </summary>
        AlternateBlinking = 3
    }
}
