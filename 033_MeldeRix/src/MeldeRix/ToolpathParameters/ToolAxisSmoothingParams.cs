/*
 * Keeps the mwToolAxisSmoothingParams pointer handed to its internal constructor, without copying
 * it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class ToolAxisSmoothingParams
    {
        internal unsafe mwToolAxisSmoothingParams* instance;
        internal unsafe ToolAxisSmoothingParams(mwToolAxisSmoothingParams* source)
        {
            instance = source;
        }
    }
}
