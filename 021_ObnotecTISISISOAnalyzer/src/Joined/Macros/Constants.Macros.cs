// Stand-ins for the named constants the macros read (Data.Constants, DefinesGeneral, LazyDefine): their
// values are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    internal static partial class Constants
    {
        internal static int FEED_UNIT_MM_REVOLUTION { get { throw NotAvailable("FEED_UNIT_MM_REVOLUTION"); } }

        internal static double DEFAULT_FEED_UNIT { get { throw NotAvailable("DEFAULT_FEED_UNIT"); } }

        internal static double DEFAULT_FEED_UNIT_INCHES { get { throw NotAvailable("DEFAULT_FEED_UNIT_INCHES"); } }

        internal static double DELTA_ADDEND_VALUE { get { throw NotAvailable("DELTA_ADDEND_VALUE"); } }

        internal static double TWO_VALUE { get { throw NotAvailable("TWO_VALUE"); } }

        internal static double NATURAL_NUMBER_ONE_DIVIDED_TEN { get { throw NotAvailable("NATURAL_NUMBER_ONE_DIVIDED_TEN"); } }

        internal static int NATURAL_NUMBER_ONE { get { throw NotAvailable("NATURAL_NUMBER_ONE"); } }

        internal static int ONE { get { throw NotAvailable("ONE"); } }

        internal static int NATURAL_NUMBER_ZERO { get { throw NotAvailable("NATURAL_NUMBER_ZERO"); } }

        internal static int NATURAL_NUMBER_MINUS_ONE { get { throw NotAvailable("NATURAL_NUMBER_MINUS_ONE"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    internal static class DefinesGeneral
    {
        internal static double ValueIsNotDef { get { throw NotAvailable("ValueIsNotDef"); } }

        internal static double BSDialogLengthUnitMM { get { throw NotAvailable("BSDialogLengthUnitMM"); } }

        internal static double BSDialogLengthUnitINCH { get { throw NotAvailable("BSDialogLengthUnitINCH"); } }

        internal static double PositionZero { get { throw NotAvailable("PositionZero"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }

    internal static class LazyDefine
    {
        internal static double ifZero_FeedLessThanCutLength__K_IsShiftLength { get { throw new NotSupportedException("Constant ifZero_FeedLessThanCutLength__K_IsShiftLength is not available."); } }
    }
}
