/*
 * Keeps the given mw5axParams pointer without copying it; only this assembly can construct one.
 */
using Native;
using cadcam;

namespace MeldeRix.ToolpathParameters
{
    public class MachiningParams
    {
        internal unsafe mw5axParams* instance;
        internal unsafe MachiningParams(mw5axParams* source)
        {
            instance = source;
        }
    }
}
