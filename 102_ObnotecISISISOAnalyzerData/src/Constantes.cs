// Stand-in for the table of the data model's constants (defaults of the machine definition,
// masks of its option byte, first line number). Their values are not part of the source, so
// every read throws NotSupportedException.
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    internal static class Constantes
    {
        internal static int ZERO { get { throw NotAvailable("ZERO"); } }

        internal static double ZERO_DECIMAL { get { throw NotAvailable("ZERO_DECIMAL"); } }

        internal static double MINUS_ONE_VALUE { get { throw NotAvailable("MINUS_ONE_VALUE"); } }

        internal static int INTEGER_M400_BYTE { get { throw NotAvailable("INTEGER_M400_BYTE"); } }

        internal static int FIRST_MASK { get { throw NotAvailable("FIRST_MASK"); } }

        internal static int SECOND_MASK { get { throw NotAvailable("SECOND_MASK"); } }

        internal static int THIRD_MASK { get { throw NotAvailable("THIRD_MASK"); } }

        internal static int FOURTH_MASK { get { throw NotAvailable("FOURTH_MASK"); } }

        internal static int FIFTH_MASK { get { throw NotAvailable("FIFTH_MASK"); } }

        internal static int ConversorLines { get { throw NotAvailable("ConversorLines"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }
}
