using System;

namespace Obnotec.TISIS.Base
{
    /// <summary>
    /// Stand-in for the tool options' resource texts the SDF view shows when SDF is missing: the
    /// texts are not shipped, so reading them throws.
    /// </summary>
    internal static class ucToolOptions
    {
        public static string l_SDF_Not_Installed
        {
            get { throw new NotSupportedException("Resource text l_SDF_Not_Installed is not available."); }
        }

        public static string l_SDF_Install_Message
        {
            get { throw new NotSupportedException("Resource text l_SDF_Install_Message is not available."); }
        }

        public static string l_SDF_Install_Title
        {
            get { throw new NotSupportedException("Resource text l_SDF_Install_Title is not available."); }
        }
    }
}
