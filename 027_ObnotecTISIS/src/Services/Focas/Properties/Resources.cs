// Stand-in for the FOCAS service's resources (Properties/Resources.resx: message parts, the wait
// time of the main window region, the end-of-program token, the NC configuration message), which are not part of the source:
// every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.Services.Focas.Properties
{
    internal static class Resources
    {
        internal static string EXT_CONTROLLERERRORPART1 => throw NotAvailable(nameof(EXT_CONTROLLERERRORPART1));

        internal static string EXT_CONTROLLERERRORPART2 => throw NotAvailable(nameof(EXT_CONTROLLERERRORPART2));

        internal static int REGION_MAINWINDOW_WAITTIMEINMS => throw NotAvailable(nameof(REGION_MAINWINDOW_WAITTIMEINMS));

        internal static string NCConfiguration_Message0001 => throw NotAvailable(nameof(NCConfiguration_Message0001));

        internal static string TOKEN_END_PROGRAM_CHARACTER => throw NotAvailable(nameof(TOKEN_END_PROGRAM_CHARACTER));

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }
    }
}
