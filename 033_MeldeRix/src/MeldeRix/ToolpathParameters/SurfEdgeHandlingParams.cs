/*
 * Holds the given mwSurfEdgeHandlingParams pointer unchanged; the internal constructor neither
 * copies nor frees it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class SurfEdgeHandlingParams
    {
        internal unsafe mwSurfEdgeHandlingParams* instance;
        internal unsafe SurfEdgeHandlingParams(mwSurfEdgeHandlingParams* source)
        {
            instance = source;
        }
    }
}
