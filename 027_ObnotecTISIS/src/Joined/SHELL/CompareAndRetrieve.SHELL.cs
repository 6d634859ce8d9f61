// The program retrieval and the compare tool of the main view model (RetrieveProgramFromMachine,
// ShowTISISCompare): the licence check of the asked options goes to the application options (RightManager,
// which the licence sets: nothing passes without it); the ISO file filter text is not in the sources (the
// reader throws).
using System;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    internal static class LicenseHelper
    {
        /// <summary>Whether every asked option is granted (RightManager).</summary>
        public static bool CheckOptions(EnumApplicationOption[] _Options)
        {
            foreach (EnumApplicationOption _Option in _Options)
            {
                if (!RightManager.GetApplicationOption(_Option))
                {
                    return false;
                }
            }
            return true;
        }
    }

    internal static class FileFilters
    {
        /// <summary>The file dialog filter of ISO programs (text not in the sources).</summary>
        public static string IsoFilter
        {
            get { throw new NotSupportedException("The ISO file filter text is not available."); }
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The event log source of the main view model's entries (value not in the sources).</summary>
        private static string EventLogSource
        {
            get { throw new NotSupportedException("The main view model's event log source is not available."); }
        }

        /// <summary>Event ids of the main view model's log entries (values not in the sources).</summary>
        private static class EventLogIds
        {
            public static int FatalError
            {
                get { throw new NotSupportedException("Event id FatalError is not available."); }
            }
        }
    }
}

namespace Obnotec.TISIS
{
    /// <summary>Constants of the application named by the ribbon (values not in the sources).</summary>
    internal static class TISISConstants
    {
        /// <summary>The extension of article package configuration files.</summary>
        public static string PACKAGE_CONFIG_EXTENSION
        {
            get { throw new NotSupportedException("The package configuration extension is not available."); }
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class NullableThrowIfNullExtensions
    {
        /// <summary>The value; an absent value throws.</summary>
        public static T ThrowIfNull<T>(this T? _Value) where T : struct
        {
            if (!_Value.HasValue)
            {
                throw new ArgumentNullException(nameof(_Value));
            }
            return _Value.Value;
        }
    }
}
