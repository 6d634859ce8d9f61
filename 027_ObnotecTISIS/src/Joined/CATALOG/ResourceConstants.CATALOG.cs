using System;

namespace Obnotec.TISIS
{
    /// <summary>
    /// Stand-in for the packed resource keys and image addresses the zone views read (the text colour
    /// key, the graph images): their values are not available, so each read throws.
    /// </summary>
    internal static class ResourceConstants
    {
        public static string TEXT_COLOR
        {
            get { throw new NotSupportedException("Packed resource constant TEXT_COLOR is not available."); }
        }

        public static string GRAPH_ICONIC_IMAGE
        {
            get { throw new NotSupportedException("Packed resource constant GRAPH_ICONIC_IMAGE is not available."); }
        }

        public static string GRAPH_ACTIVE_IMAGE
        {
            get { throw new NotSupportedException("Packed resource constant GRAPH_ACTIVE_IMAGE is not available."); }
        }
    }
}
