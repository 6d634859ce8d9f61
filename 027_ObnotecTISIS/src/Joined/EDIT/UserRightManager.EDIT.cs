// The rights the edition view checks before the find dialog and the operation
// creation: application options of the machine back-end (RightManager), rights of the current
// user (044's UserRightsManager); and the message a refused action raises. Nothing here grants more.
using System.Windows;
using Obnotec.TISIS.Right;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>Where a programming error found at start-up comes from.</summary>
    public enum EnumStartingProgramingErrorFilter
    {
        PROGRAM = 0,
        MACHINE = 1
    }

    /// <summary>The rights the edition view reads.</summary>
    internal static class UserRightManager
    {
        /// <summary>The application options of the machine back-end.</summary>
        public static MachineBackendRights MachineBackend { get; } = new MachineBackendRights();

        /// <summary>The rights of the current user.</summary>
        public static CurrentUserRights Current { get; } = new CurrentUserRights();

        /// <summary>The access to the machine back-end the errors are reported to (its options).</summary>
        public static MachineBackendRights MachineBackendAccess => MachineBackend;

        /// <summary>The machine the user works on (the machine selected in the main view).</summary>
        public static CurrentMachineAccess CurrentMachine { get; } = new CurrentMachineAccess();

        /// <summary>The user logged in.</summary>
        public static User CurrentUser => global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().CurrentUser;

        internal sealed class MachineBackendRights
        {
            /// <summary>Whether the option is granted (<see cref="RightManager.GetApplicationOption"/>).</summary>
            public bool HasRights(EnumApplicationOption _Option) => RightManager.GetApplicationOption(_Option);
        }

        internal sealed class CurrentUserRights
        {
            /// <summary>Whether the current user holds the right.</summary>
            public bool HasRights(UserRightsEnum _Right) => global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().IsRightAllowed(_Right);
        }

        internal sealed class CurrentMachineAccess
        {
            /// <summary>The machine selected in the main view (null without one).</summary>
            public Obnotec.TISIS.Monitoring.TRIMachine Machine => MainViewModel.Instance?.SelectedMachine;
        }
    }
}

namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        /// <summary>
        /// Reports an action the user's rights refuse: the message is shown to the user, with the
        /// machine in the title when one is selected.
        /// </summary>
        public static void SolveProgramingErrors(object _MachineBackendAccess, Obnotec.TISIS.Monitoring.TRIMachine _Machine, User _User,
                                                 string _Message, string _Code, string _Detail, int _Filter)
        {
            string lTitle = _Machine?.MachineInfo?.MachineName ?? string.Empty;
            MessageBox.Show(_Message, lTitle, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
