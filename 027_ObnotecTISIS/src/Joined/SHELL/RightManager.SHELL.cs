// The rights markup extension names its option by name (RightDisplay.Option, a string in XAML):
// the option of that name in RightManager; an unknown name throws, nothing is granted by it.
using System;

namespace Obnotec.TISIS.Right
{
    internal static class RightManagerOptionNameExtensions
    {
        extension(RightManager)
        {
            public static bool GetApplicationOption(string _Option)
            {
                return RightManager.GetApplicationOption((EnumApplicationOption)Enum.Parse(typeof(EnumApplicationOption), _Option));
            }
        }
    }
}

namespace Obnotec.TISIS.Right
{
    public static partial class RightManager
    {
        /// <summary>
        /// True when the application option is granted to the user of this session (the Windows user the
        /// program runs for): the option's state in the application options; an unknown option is refused.
        /// </summary>
        public static bool CurrentWindowsUserHasRightsOnSoftware(EnumApplicationOption _Option)
        {
            return GetApplicationOption(_Option);
        }
    }
}
