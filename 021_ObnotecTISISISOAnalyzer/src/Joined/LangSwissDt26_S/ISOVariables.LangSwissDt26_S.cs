// The address texts the SwissDT26NCE_SISO dwell decoder (.6) compares block keys with. The texts are
// resources that are not part of the source, so every read throws.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Resources.Language
{
    internal static class ISOVariables
    {
        internal static string G4G9NCEDwell { get { throw NotAvailable("G4G9NCEDwell"); } }
        internal static string G96ConstanteSurface { get { throw NotAvailable("G96ConstanteSurface"); } }
        internal static string G77Dwell { get { throw NotAvailable("G77Dwell"); } }
        internal static string G75Dwell { get { throw NotAvailable("G75Dwell"); } }
        internal static string G70DwellFinishing { get { throw NotAvailable("G70DwellFinishing"); } }
        internal static string G72RoughingDwell { get { throw NotAvailable("G72RoughingDwell"); } }
        internal static string G73ElementV { get { throw NotAvailable("G73ElementV"); } }
        internal static string G73ElementF { get { throw NotAvailable("G73ElementF"); } }
        internal static string G73RepeatCycle { get { throw NotAvailable("G73RepeatCycle"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Resource ISOVariables." + _Name + " is not available.");
        }
    }
}
