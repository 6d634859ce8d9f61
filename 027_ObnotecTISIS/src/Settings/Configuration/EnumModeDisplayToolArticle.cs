namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Available order for displaying tool articles
    /// </summary>
    public enum EnumModeDisplayToolArticle
    {
        /// <summary>
        /// AscendingOrder is value 0, so it is the default.
        /// </summary>
        AscendingOrder,
        PhysicalOrder
    }
}
