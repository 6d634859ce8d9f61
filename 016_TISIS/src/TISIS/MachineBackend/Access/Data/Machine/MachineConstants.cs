using System;

namespace TISIS.MachineBackend.Access.Data.Machine
{
    /// <summary>
    /// Classe permettant de gérer les constantes d'un machine
    /// </summary>
    public static class MachineConstants
    {
       
        /// <summary>
        /// Gets the inch value.
        /// </summary>
        public const double INCH_VALUE = 25.4;

        /// <summary>
        /// Gets the mm value.
        /// </summary>
        public const double MM_VALUE = 1.0;

        /// <summary>
        /// The refresh periods are set once here; their setters are public, so other code can
        /// change them later.
        /// </summary>
        static MachineConstants()
        {
            Refresh100MilliSecond = TimeSpan.FromMilliseconds(100);
            Refresh1Second = TimeSpan.FromSeconds(1);
            Refresh2Second = TimeSpan.FromSeconds(2);
            Refresh10Second = TimeSpan.FromSeconds(10);
            Refresh1Minute = TimeSpan.FromMinutes(1);
            // TimeSpan.MinValue is used as a marker meaning read once, not as a real period.
            GetOnlyOnce = TimeSpan.MinValue;
            // A zero period is used as the marker for reading on every request.
            GetAlways = TimeSpan.Zero;
        }
        
        /// <summary>
        /// Temps entre les refresh de lecture de la machine (100ms)
        /// </summary>
        public static TimeSpan Refresh100MilliSecond { get; set; }

        public static TimeSpan Refresh1Second { get; set; }

        public static TimeSpan Refresh2Second { get; set; }

        public static TimeSpan Refresh10Second { get; set; }

        public static TimeSpan Refresh1Minute { get; set; }

        public static TimeSpan GetOnlyOnce { get; set; }

        public static TimeSpan GetAlways { get; set; }
    }
}
