using TISIS.UserRights.Data.Right;

namespace TISIS.UserRights.Data.Users
{
    public partial class User
    {
        /// <summary>
        /// True when the user holds <paramref name="_Right"/>: the rights are those the rights manager
        /// holds for its current user, so another user than the current one holds none.
        /// </summary>
        public bool HasRight(UserRightsEnum _Right)
        {
            UserRightsManager manager = UserRightsManager.InstanceOf();
            if (!ReferenceEquals(manager.CurrentUser, this))
                return false;
            return manager.IsRightAllowed(_Right);
        }
    }
}
