/*
 * Holds a native mwFeedRateForDirectSplineLinksParams pointer exactly as passed in, without
 * copying or freeing it.
 */
namespace MeldeRix.ToolpathParameters
{
    public class FeedRateForDirectSplineLinksParams
    {
        internal unsafe mwFeedRateForDirectSplineLinksParams* instance;
        internal unsafe FeedRateForDirectSplineLinksParams(mwFeedRateForDirectSplineLinksParams* source)
        {
            instance = source;
        }
    }
}
