using System;

namespace RenriLor
{
    public partial class TrajectoryViewer
    {
        // Stand-ins for the product's hidden constants of the graphics driver check (the adapter
        // name prefix it applies to and the minimal driver version): their values are not in the
        // source, so reading them throws; InitializeAsynchronous catches that like any other
        // failure of the check.
        private static string MSR_LANGUAGE_PREFIX
        {
            get { throw new NotSupportedException("TrajectoryViewer.MSR_LANGUAGE_PREFIX: the hidden constant is not part of the source."); }
        }

        private static int GRAPHICSDLL_MINIMAL_VERSION
        {
            get { throw new NotSupportedException("TrajectoryViewer.GRAPHICSDLL_MINIMAL_VERSION: the hidden constant is not part of the source."); }
        }
    }
}
