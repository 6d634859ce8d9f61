// Resource strings G700_PP reads (namespace Obnotec.TISIS.ISOAnalyzer.Resources): their texts are not part of the
// source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>Application resource strings read by key (G700_PP); their texts are not part of the source.</summary>
    internal static class ApplicationResources
    {
        internal static string GetString(string _Key)
        {
            throw new NotSupportedException("Resource " + _Key + " is not available.");
        }
    }

    /// <summary>Resource strings of the eccentric polygoning cycle (G700_PP); their texts are not part of the source.</summary>
    internal static class EccentricPolygoningResources
    {
        internal static string EccentricPolygoningAxisMove
        {
            get { throw new NotSupportedException("Resource EccentricPolygoningAxisMove is not available."); }
        }
    }
}
