/*
 * Holds a native mwFeedControlZoneParams pointer as given; nothing here copies or frees it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class FeedControlZoneParams
    {
        internal unsafe mwFeedControlZoneParams* instance;
        internal unsafe FeedControlZoneParams(mwFeedControlZoneParams* source)
        {
            instance = source;
        }
    }
}
