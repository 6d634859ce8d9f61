/*
 * Keeps the given mwTpCalcMethodsParams pointer unchanged; only internal code can construct one.
 */
namespace MeldeRix.ToolpathParameters
{
    public class TpCalcMethodsParams
    {
        internal unsafe mwTpCalcMethodsParams* instance;
        internal unsafe TpCalcMethodsParams(mwTpCalcMethodsParams* source)
        {
            instance = source;
        }
    }
}
