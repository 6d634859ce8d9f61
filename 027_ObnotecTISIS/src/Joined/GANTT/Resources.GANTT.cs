// The string resources (Properties.Resources, a resx designer class whose .resx is
// not in the sources) the gantt's operation popup names a library element's tags by. The texts are not
// available in this build: every reader throws.
using System;

namespace Obnotec.TISIS.Properties
{
    internal partial class Resources
    {
        internal static string MachineName { get { throw new NotSupportedException("Resource text MachineName is not available."); } }
        internal static string TurningUnit { get { throw new NotSupportedException("Resource text TurningUnit is not available."); } }
        internal static string Main { get { throw new NotSupportedException("Resource text Main is not available."); } }
    }
}
