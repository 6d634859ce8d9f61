// The edition view asks the user-rights manager for an application option; the
// options are the application's (RightManager). Nothing here grants more.
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    internal static class UserRightsManagerOptions
    {
        /// <summary>Whether the application option is granted (<see cref="RightManager.GetApplicationOption"/>).</summary>
        public static bool HasRight(this global::TISIS.UserRights.Data.UserRightsManager _Manager, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}
