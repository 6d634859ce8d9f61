/*
 * Keeps the mwToolAxisControlParams pointer handed to its internal constructor, without copying
 * it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class ToolAxisControlParams
    {
        internal unsafe mwToolAxisControlParams* instance;
        internal unsafe ToolAxisControlParams(mwToolAxisControlParams* source)
        {
            instance = source;
        }
    }
}
