using System;

namespace Obnotec.DNCLib.Part.ISO.Data
{
    /// <summary>
    /// Kinds the machine ISO parsers give a tool catalog.
    /// </summary>
    public static class SystemConstants
    {
        /// <summary>
        /// How the tools of a catalog are found; 0 means not set.
        /// </summary>
        public enum UsedToolCatalogType
        {
            /// <summary>
            /// The catalog keeps the raw text of its channel and the tools come from the
            /// expressions in that text.
            /// </summary>
            ExpressionBased = 1
        }
    }

    /// <summary>
    /// Stands in for the machine ISO parsers' constants (the number of the spindle channel), which
    /// are not in the source. Every read throws.
    /// </summary>
    internal static class Constants
    {
        internal static int SpindleChannelNumber => throw new NotSupportedException("The ISO parser constants are not available.");
    }
}
