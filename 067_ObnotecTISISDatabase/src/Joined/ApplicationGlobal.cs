// Stand-in for the product's application constants (ApplicationGlobal: machine parameter keys and
// the motor spindle letter), whose values are not in the source. It keeps the callers' names and
// refuses every read.
using System;

namespace Obnotec.TISIS.Database
{
    internal static class ApplicationGlobal
    {
        internal static string NUMBER_OF_PRESETTERS => throw NotAvailable();

        internal static string COMMENT_FORMAT => throw NotAvailable();

        internal static string PROGRAM_NAME_FORMAT => throw NotAvailable();

        internal static char MOTOR_SPINDLE => throw NotAvailable();

        private static NotSupportedException NotAvailable()
        {
            return new NotSupportedException("ApplicationGlobal: the application constants are not available.");
        }
    }
}
