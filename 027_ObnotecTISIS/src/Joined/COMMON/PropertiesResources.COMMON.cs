// Properties.Resources texts the monitor's camera view reads (resx designer texts not in the sources:
// every reader throws).
using System;

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string DB_ERROR_DIAM_MODE_CONSEQUENCE { get { throw new NotSupportedException("Resource text DB_ERROR_DIAM_MODE_CONSEQUENCE is not available."); } }
    }
}
