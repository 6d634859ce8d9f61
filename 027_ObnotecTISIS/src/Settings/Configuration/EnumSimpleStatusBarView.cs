namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Available display for simple user interface
    /// </summary>
    public enum EnumSimpleStatusBarView
    {
        FeedOverride,
        SpindleOverride,
        SafetyTest,
        Production,
        RemainingTime,
        WorkOrder,
        Guidebush,
        /// <summary>
        /// None is value 7, so a default-initialized field holds FeedOverride, not None.
        /// </summary>
        None,
        Empty
    }
}
