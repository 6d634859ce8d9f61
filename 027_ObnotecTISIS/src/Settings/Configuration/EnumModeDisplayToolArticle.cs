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
        PhysicalOrder,

        // Named by the main program's converters.
        ByQrCode,
        TakeOver,

        // Named by the tools view's article sorting.
        CreationDate = 4,
        ByExitPosition = 5,

        // Named by the tools settings: both the CNC and the projection article.
        CNCAndProjectionArticle = 100
    }
}
