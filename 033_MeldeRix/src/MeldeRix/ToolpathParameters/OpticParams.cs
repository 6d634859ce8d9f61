/*
 * Keeps the given mwOpticParams pointer unchanged and never copies or frees it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class OpticParams
    {
        internal unsafe mwOpticParams* instance;
        internal unsafe OpticParams(mwOpticParams* source)
        {
            instance = source;
        }
    }
}
