// Stand-in for the table of the M code constants (lowest M code, predefined line numbers). Their
// values are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    internal static class Constants
    {
        internal static double MINIMUM_M_CODE { get { throw NotAvailable("MINIMUM_M_CODE"); } }

        internal static double LINE_MCODE_DECODING { get { throw NotAvailable("LINE_MCODE_DECODING"); } }

        internal static double LINE_MCODE_PROGRAMMING_SETTING { get { throw NotAvailable("LINE_MCODE_PROGRAMMING_SETTING"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }
}
