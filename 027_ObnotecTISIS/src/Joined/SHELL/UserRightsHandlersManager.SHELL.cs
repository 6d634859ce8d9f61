// The Windows account editors ask UserRightsHandlersManager.GetHandler() for the accounts of the
// machine or the domain: the handler is the rights manager.
using TISIS.UserRights.Data;

namespace Obnotec.TISIS.Controls.UserRights
{
    internal static class UserRightsHandlersManager
    {
        public static UserRightsManager GetHandler()
        {
            return UserRightsManager.Instance;
        }
    }
}
