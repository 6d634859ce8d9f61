/*
 * Keeps the given mwImpellerParams pointer unchanged; only internal code can construct one.
 */
namespace MeldeRix.ToolpathParameters
{
    public class ImpellerParams
    {
        internal unsafe mwImpellerParams* instance;
        internal unsafe ImpellerParams(mwImpellerParams* source)
        {
            instance = source;
        }
    }
}
