/*
 * Holds the given mwToolpathCornerMarkerParams pointer unchanged; only internal code can construct
 * one.
 */
namespace MeldeRix.ToolpathParameters
{
    public class ToolpathCornerMarkerParams
    {
        internal unsafe mwToolpathCornerMarkerParams* instance;
        internal unsafe ToolpathCornerMarkerParams(mwToolpathCornerMarkerParams* source)
        {
            instance = source;
        }
    }
}
