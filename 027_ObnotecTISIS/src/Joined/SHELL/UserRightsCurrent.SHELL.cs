// The main view model asks the rights of the current session as UserRights.Current.HasOption(x):
// the option's state in the application rights (RightManager); an option not granted reads false.
using Obnotec.TISIS.Right;

namespace UserRights
{
    internal static class Current
    {
        public static bool HasOption(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }
    }
}
