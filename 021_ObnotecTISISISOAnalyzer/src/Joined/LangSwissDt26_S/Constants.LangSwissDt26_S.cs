// The CNC type names the SwissDT26NCE_SISO G-decoders (.16) compare the session's CNC type with. The
// names are not part of the source, so every read throws.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    internal static partial class Constants
    {
        internal static class CNCTypesNames
        {
            internal static string SWISSNANO { get { throw new NotSupportedException("Constant CNCTypesNames.SWISSNANO is not available."); } }
        }

        internal static class CNCTypeSubTypes
        {
            internal static string TWISTED { get { throw new NotSupportedException("Constant CNCTypeSubTypes.TWISTED is not available."); } }
        }
    }
}
