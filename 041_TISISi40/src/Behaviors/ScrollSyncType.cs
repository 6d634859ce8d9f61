/*
 * Scroll axes to keep in step; Both is value 0 and the default.
 */
namespace TISIS.i40.Behaviors
{
    public enum ScrollSyncType
    {
        Both,
        Horizontal,
        Vertical,
        None
    }
}
