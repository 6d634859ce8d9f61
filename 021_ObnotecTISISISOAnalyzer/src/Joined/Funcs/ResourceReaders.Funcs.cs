// Stand-ins for the analyzer's resource managers that the function classes read texts from by name; the resources are not part of
// the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    /// <summary>Resource manager of the functions' texts.</summary>
    internal static class _S
    {
        internal static string GetString(string _Name)
        {
            throw new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    /// <summary>Localised texts of the shifting functions, by name.</summary>
    internal static class LocalisationService
    {
        internal static string GetString(string _Name)
        {
            throw new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }

    /// <summary>Packed constant the origin-shift cancelling function compares its feed mode with.</summary>
    public partial class CancelOriginShifting
    {
        private static string M_CODE_INCREMENTAL_FEEDRATE_MODE
        {
            get { throw new NotSupportedException("Packed value M_CODE_INCREMENTAL_FEEDRATE_MODE is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
    /// <summary>Localised texts of the pause functions, by name.</summary>
    internal static class Localization
    {
        internal static string GetAppString(string _Name)
        {
            throw new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
