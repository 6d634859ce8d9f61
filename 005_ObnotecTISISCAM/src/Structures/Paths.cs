using System;

namespace Obnotec.TISIS.CAM.Structures
{
    /// <summary>
    /// Folders and command lines of the Mastercam Swiss bridge. The command-line arguments that
    /// make the Mastercam executable machine an input file (Freshness) or write its licence file
    /// (FreshnessJSON) are not in the code: reading them throws.
    /// </summary>
    internal static class Paths
    {
        /// <summary>
        /// The ProgramData folder; callers expand the variable.
        /// </summary>
        internal static readonly string ProgramData = "%ProgramData%";

        internal static string Freshness
        {
            get { throw new NotSupportedException("The command line of the Mastercam Swiss bridge is not available."); }
        }

        internal static string FreshnessJSON
        {
            get { throw new NotSupportedException("The command line of the Mastercam Swiss bridge is not available."); }
        }
    }
}
