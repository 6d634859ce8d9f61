using System;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// Stand-in for the packed image addresses of the tools view's catalogue tab (left tab image off
    /// and on): their values are not available, so each read throws.
    /// </summary>
    internal static class ViewIcon
    {
        public static string ToolCatalogLeftOff
        {
            get { throw new NotSupportedException("Packed image address ToolCatalogLeftOff is not available."); }
        }

        public static string ToolCatalogLeftOn
        {
            get { throw new NotSupportedException("Packed image address ToolCatalogLeftOn is not available."); }
        }
    }
}
