using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Login
{
    public partial class LoginWindow
    {
        /// <summary>Shows the kind of account chosen in the window's caption.</summary>
        public void RefreshCaption()
        {
            if (CmbSelectedItem != null)
                Title = CmbSelectedItem.Item2;
        }
    }

    /// <summary>The login window reads the manager's accounts as a sequence (Where) and tests a result for emptiness.</summary>
    internal static class LoginUserQueries
    {
        public static IEnumerable<User> Where(this UserRightsManager _Manager, Func<User, bool> _Predicate)
        {
            return _Manager.Users.Where(_Predicate);
        }

        /// <summary>True when the sequence is null or has no element.</summary>
        public static bool CheckNullOrEmpty<T>(this IEnumerable<T> _Items)
        {
            return _Items == null || !_Items.Any();
        }
    }
}
