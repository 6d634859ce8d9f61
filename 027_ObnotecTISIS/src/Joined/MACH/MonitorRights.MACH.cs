using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS.Right
{
    /// <summary>The application options (kept by <see cref="RightManager"/>), read by the monitoring views.</summary>
    public sealed class ApplicationOptionCollection
    {
        /// <summary>The options of the operator interface.</summary>
        public static ApplicationOptionCollection HMI { get; } = new ApplicationOptionCollection();

        public T GetValue<T>(EnumApplicationOption _Option)
        {
            return (T)(object)RightManager.GetApplicationOption(_Option);
        }
    }

    public partial class ApplicationOption
    {
        /// <summary>The application options (<see cref="ApplicationOptionCollection.HMI"/>).</summary>
        public static ApplicationOptionCollection Instance
        {
            get { return ApplicationOptionCollection.HMI; }
        }
    }
}

namespace Obnotec.TISIS.Log
{
    /// <summary>The log a user notification is written to.</summary>
    public enum EnumLogViewer
    {
        UserLog
    }
}

namespace Obnotec.TISIS.Views.MonitorView
{
    /// <summary>The logged-in user, as the monitoring views check their rights.</summary>
    internal sealed class ActiveUser
    {
        public static ActiveUser Instance { get; } = new ActiveUser();

        public bool HasRight(UserRightsEnum _Right)
        {
            return UserRightsManager.InstanceOf().IsRightAllowed(_Right);
        }

        public string UserName
        {
            get
            {
                var lUser = UserRightsManager.InstanceOf().CurrentUser;
                return lUser != null ? lUser.UserName : string.Empty;
            }
        }
    }

    /// <summary>The icons of the main menu's views.</summary>
    internal sealed class FactoryIconMenu
    {
        public static FactoryIconMenu Instance { get; } = new FactoryIconMenu();

        /// <summary>The monitoring view's icon.</summary>
        public string Monitoring
        {
            get { return "pack://application:,,,/Resources/Images/Icones/Monitoring.png"; }
        }
    }

    /// <summary>Whether the monitoring terminal lets its monitor view be closed.</summary>
    internal static class TerminalMonitoring
    {
        public static bool ClosingMonitor { get; set; } = true;
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Views.MonitorView;

    public partial class MainViewModel
    {
        /// <summary>
        /// The monitoring view this view model shows, as the restricted-access view casts its parent:
        /// null stays null; a view model that shows no monitoring view is not one.
        /// </summary>
        public static explicit operator MonitorMainView(MainViewModel _MainViewModel)
        {
            if (_MainViewModel == null)
            {
                return null;
            }
            MonitorMainView lMonitorView = _MainViewModel.MonitorView;
            if (lMonitorView == null)
            {
                throw new System.InvalidCastException();
            }
            return lMonitorView;
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The machine the pilot views work on: the local machine (<see cref="LocalMachineMonitor"/>).</summary>
        public Obnotec.TISIS.Monitoring.TRIMachine CurrentMachine
        {
            get { return LocalMachineMonitor; }
        }
    }
}
