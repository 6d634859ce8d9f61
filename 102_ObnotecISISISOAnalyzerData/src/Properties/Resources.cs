// Stand-in for the resource strings of the data model (Properties/Resources.resx), which are not
// part of the source: every read throws NotSupportedException.
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Properties
{
    internal static class Resources
    {
        internal static string IDS_ComplexDivideByZero
        {
            get { throw new NotSupportedException("Resource IDS_ComplexDivideByZero is not available."); }
        }
    }
}
