/*
 * Holds the given mwTiltRelativeToCutDirParams pointer unchanged; nothing here copies or frees it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class TiltRelativeToCutDirParams
    {
        internal unsafe mwTiltRelativeToCutDirParams* instance;
        internal unsafe TiltRelativeToCutDirParams(mwTiltRelativeToCutDirParams* source)
        {
            instance = source;
        }
    }
}
