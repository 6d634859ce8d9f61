namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Available consist for screen saver wait time
    /// </summary>
    public enum EnumScreenSaverWait
    {
        /// <summary>
        /// Wait time equal to 1 min
        /// </summary>
        M1 = 1,
        /// <summary>
        /// Wait time equal to 2 min
        /// </summary>
        M2 = 2,
        /// <summary>
        /// Wait time equal to 3 min
        /// </summary>
        M3 = 3,
        /// <summary>
        /// Wait time equal to 5 min
        /// </summary>
        M5 = 5,
        /// <summary>
        /// Wait time equal to 10 min
        /// </summary>
        M10 = 10,
        /// <summary>
        /// Wait time equal to 20 min
        /// </summary>
        M20 = 20,
        /// <summary>
        /// Wait time equal to 30 min
        /// </summary>
        M30 = 30,
        /// <summary>
        /// Wait time equal to 45 min
        /// </summary>
        M45 = 45,
        /// <summary>
        /// Wait time equal to 1 hour
        /// </summary>
        H1 = 60,
        /// <summary>
        /// Wait time equal to 2 hours
        /// </summary>
        H2 = 120,
        /// <summary>
        /// Wait time equal to 4 hours
        /// </summary>
        H4 = 240,

        /// <summary>
        /// No screen saver
        /// </summary>
        Never = 241
        ,
        // Named by the pilot settings: the 20 minutes wait.
        TwentyMinutes = M20
    }
}
