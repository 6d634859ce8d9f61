// Stand-in for the NC control messages of the common resources
// (Obnotec.TISIS.Common.Properties.Resources, read by ProgramGetFeature), which are not part of the
// source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.Common.Properties
{
    internal static partial class Resources
    {
        internal static string NCCONTROL_PROGRAM_EXIST => throw NotAvailable(nameof(NCCONTROL_PROGRAM_EXIST));

        internal static string NCCONTROL_TRANSMISIONNOTALLOWED => throw NotAvailable(nameof(NCCONTROL_TRANSMISIONNOTALLOWED));

        internal static string NCCONTROL_RECEPTIONNOTALLOWED => throw NotAvailable(nameof(NCCONTROL_RECEPTIONNOTALLOWED));

        internal static string NCCONTROL_TIMEOUT => throw NotAvailable(nameof(NCCONTROL_TIMEOUT));

        internal static string NCCONTROL_INTEGRITY_ERROR_NOT_ALLOWED => throw NotAvailable(nameof(NCCONTROL_INTEGRITY_ERROR_NOT_ALLOWED));

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
