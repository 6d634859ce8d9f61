/*
 * Keeps the given mwTurningTpCalcParams pointer unchanged; only internal code can construct one.
 */
namespace MeldeRix.ToolpathParameters
{
    public class TurningTpCalcParams
    {
        internal unsafe mwTurningTpCalcParams* instance;
        internal unsafe TurningTpCalcParams(mwTurningTpCalcParams* source)
        {
            instance = source;
        }
    }
}
