/*
 * Holds the mwRotaryMachiningBasedTpCalcParams pointer passed to its internal constructor, without
 * copying or freeing it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class RotaryMachiningBasedTpCalcParams
    {
        internal unsafe mwRotaryMachiningBasedTpCalcParams* instance;
        internal unsafe RotaryMachiningBasedTpCalcParams(mwRotaryMachiningBasedTpCalcParams* source)
        {
            instance = source;
        }
    }
}
