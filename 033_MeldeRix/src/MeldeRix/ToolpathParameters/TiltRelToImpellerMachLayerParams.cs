/*
 * Holds the mwTiltRelToImpellerMachLayerParams pointer passed to its internal constructor and
 * stores it without copying.
 */
namespace MeldeRix.ToolpathParameters
{
    public class TiltRelToImpellerMachLayerParams
    {
        internal unsafe mwTiltRelToImpellerMachLayerParams* instance;
        internal unsafe TiltRelToImpellerMachLayerParams(mwTiltRelToImpellerMachLayerParams* source)
        {
            instance = source;
        }
    }
}
