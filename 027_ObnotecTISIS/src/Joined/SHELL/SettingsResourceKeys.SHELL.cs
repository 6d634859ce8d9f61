// The resource keys and layout constants the settings controls read (Resource.SECTION, Resource.COLUMN,
// Resource.TITLE_FONT_SIZE, Resource.THEME, Core.Constants.MARGIN/FOREGROUND/TITLE_FONT_SIZE): their values are
// not in the sources, every reader throws. Resource.Converter forwards to Obnotec.TISIS.Resource.Converter.
using System;
using System.Windows.Media;

namespace Obnotec.TISIS.Settings
{
    internal static class Resource
    {
        internal static string SECTION { get { throw new NotSupportedException("Resource key SECTION is not available."); } }
        internal static string COLUMN { get { throw new NotSupportedException("Resource key COLUMN is not available."); } }
        internal static string TITLE_FONT_SIZE { get { throw new NotSupportedException("Resource key TITLE_FONT_SIZE is not available."); } }
        internal static Uri THEME { get { throw new NotSupportedException("Resource THEME is not available."); } }

        /// <summary>Texts by key (Obnotec.TISIS.Resource.Converter).</summary>
        internal static class Converter
        {
            public static string GetString(string _Key)
            {
                return Obnotec.TISIS.Resource.Converter.GetString(_Key);
            }
        }
    }
}

namespace Obnotec.TISIS.Settings.Core
{
    internal static class Constants
    {
        internal static double MARGIN { get { throw new NotSupportedException("Constant MARGIN is not available."); } }
        internal static Color FOREGROUND { get { throw new NotSupportedException("Constant FOREGROUND is not available."); } }
        internal static double TITLE_FONT_SIZE { get { throw new NotSupportedException("Constant TITLE_FONT_SIZE is not available."); } }
    }
}
