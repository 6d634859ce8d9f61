// Further forms the program reads the user rights in. Rights of the user: 044's UserRightsManager
// (IsRightAllowed); application options: RightManager.GetApplicationOption. Nothing here grants more.
using System;
using Obnotec.TISIS.Document;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS
{
    internal static class UserRightsManagerStaticForms
    {
        extension(UserRightsManager)
        {
            /// <summary>Whether the current user holds the right for the document's edition.</summary>
            public static bool IsUserHaveRight(PTODocument _Document, UserRightsEnum _Right)
            {
                return UserRightsManager.InstanceOf().IsRightAllowed(_Right);
            }

            public static ActiveProfile ActiveProfil
            {
                get { return ActiveProfile.Instance; }
            }
        }
    }

    /// <summary>The active profile's application options (RightManager).</summary>
    internal sealed class ActiveProfile
    {
        public static readonly ActiveProfile Instance = new ActiveProfile();

        private ActiveProfile()
        {
        }

        public bool IsProductionOrDisplay(int _ApplicationOption)
        {
            return Right.RightManager.GetApplicationOption((Right.EnumApplicationOption)_ApplicationOption);
        }
    }
}

namespace Obnotec.TISIS.Right
{
    /// <summary>
    /// The rights manager as Right.UserRightsManager: commands by application option, privileges by user right.
    /// </summary>
    internal sealed class UserRightsManager
    {
        private static readonly UserRightsManager s_Instance = new UserRightsManager();

        private UserRightsManager()
        {
        }

        public static UserRightsManager Instance
        {
            get { return s_Instance; }
        }

        public static UserRightsManager SingleInstance
        {
            get { return s_Instance; }
        }

        public static event EventHandler<EventArgs> RightsChanged
        {
            add { global::TISIS.UserRights.Data.UserRightsManager.RightsChanged += value; }
            remove { global::TISIS.UserRights.Data.UserRightsManager.RightsChanged -= value; }
        }

        public bool IsCommandGranted(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        public bool CMUserHasPrivilegeAndCriteria(UserRightsEnum _Right)
        {
            return global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().IsRightAllowed(_Right);
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>
    /// The dialog reads the rights as UserRightsManager.UserRightsManager.X (and UserRightsManager.RightsChanged);
    /// a type cannot nest its own name, so the dialog's UserRightsManager is this view of 044's manager.
    /// </summary>
    public partial class EditOperationDialog
    {
        private static DialogUserRights UserRightsManager
        {
            get { return DialogUserRights.Instance; }
        }

        private sealed class DialogUserRights
        {
            public static readonly DialogUserRights Instance = new DialogUserRights();

            public DialogUserRights UserRightsManager
            {
                get { return this; }
            }

            /// <summary>The user the rights are read for: the logged-on user.</summary>
            public User UserType
            {
                get { return global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().CurrentUser; }
            }

            public event EventHandler<EventArgs> RightsChanged
            {
                add { global::TISIS.UserRights.Data.UserRightsManager.RightsChanged += value; }
                remove { global::TISIS.UserRights.Data.UserRightsManager.RightsChanged -= value; }
            }

            public bool RightsAvailable(User _User, UserRightsEnum _Right)
            {
                return global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().IsRightAllowed(_Right);
            }
        }
    }
}
