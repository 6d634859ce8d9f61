// Stand-in for the trajectory computer's resource strings (TrajectoryComputerR.resx and the
// XTended resource set), which are not part of the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    internal static class TrajectoryComputerR
    {
        internal static string InterpolatorException_IMPOSIBLE
        {
            get { throw new NotSupportedException("Resource InterpolatorException_IMPOSIBLE is not available."); }
        }
    }

    internal static class XTendedResources
    {
        internal static class Ents
        {
            internal static string Rso208ResidualStockCurveOverlyCurved
            {
                get { throw new NotSupportedException("Resource Rso208ResidualStockCurveOverlyCurved is not available."); }
            }
        }
    }
}
