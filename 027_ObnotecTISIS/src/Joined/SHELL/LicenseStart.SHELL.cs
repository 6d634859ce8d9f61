// The licence check at start (MainViewModel.CheckLicense, called by App), written from its calls:
// the logged-on user's licence state, the trial state and the shutdown request. Every answer comes
// from LicenseManager (licence file, product key, activation, 30-day evaluation): without a key
// nothing passes.
using System;
using System.Windows;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Global.Enum;

namespace Obnotec.TISIS.Global.Enum
{
    /// <summary>Application events: the shutdown request sent to the mediator, a refused right.</summary>
    public enum EnumEvent
    {
        SHUTDOWN,
        RightDeniedToUseFunction
    }
}

namespace Obnotec.TISIS
{
    /// <summary>The logged-on user (UserViewModel.Current) and his licence state.</summary>
    public class UserViewModel
    {
        private static readonly UserViewModel s_Current = new UserViewModel();
        private readonly UserLogonInfo m_LogonInfo = new UserLogonInfo();

        public static UserViewModel Current
        {
            get { return s_Current; }
        }

        public UserLogonInfo LogonInfo
        {
            get { return m_LogonInfo; }
        }
    }

    /// <summary>The licence checks of the logged-on user.</summary>
    public class UserLogonInfo
    {
        /// <summary>A licence file in the local cache with a product key that decodes.</summary>
        public bool CheckTisisLocalLicense()
        {
            return LicenseManager.CheckLicence();
        }

        /// <summary>The licence is activated (its confirmation ID grants the Valid option).</summary>
        public bool CheckTisisGlobalLicense()
        {
            return LicenseManager.CheckActivation();
        }

        /// <summary>The product key holds the given machine options.</summary>
        public bool CheckTisisLocalMachinesAndRobotLicenses(EnumProductKeyOptions _Options)
        {
            return LicenseManager.IsProductKeyOptionLicenced(_Options);
        }
    }

    /// <summary>Re-reads the licence validated earlier (cache file, then its activation).</summary>
    public static class CommonUserLoginLicense
    {
        public static void CheckPreviousValidatedLicenses()
        {
            if (LicenseManager.CheckLicence())
            {
                LicenseManager.CheckActivation();
            }
        }
    }

    /// <summary>The state of the evaluation (dummy) mode when the licence is refused.</summary>
    public static class CommonUserRejectedLicense
    {
        /// <summary>Base of the state while the evaluation period runs: MainViewModel.CheckLicense reads a
        /// value above it as a running trial and anything else as an expired one.</summary>
        public const int TrialRunningBase = 100;

        /// <summary>The evaluation state: TrialRunningBase + days left while the 30-day period runs,
        /// 0 once it is over (or the clock was set back before its start).</summary>
        public static int GetDummyModeState()
        {
            long _DaysLeft = LicenseManager.GetEvaluationPeriodDaysLeft();
            return _DaysLeft > 0 ? TrialRunningBase + (int)_DaysLeft : 0;
        }
    }

    /// <summary>Queues application events (shutdown) on the dispatcher.</summary>
    public class Mediator
    {
        private static readonly Mediator s_Instance = new Mediator();

        public static Mediator Instance
        {
            get { return s_Instance; }
        }

        public void AddEvent(EnumEvent _Event)
        {
            if (_Event == EnumEvent.SHUTDOWN && Application.Current != null)
            {
                Application.Current.Dispatcher.BeginInvoke(new Action(() => Application.Current.Shutdown()));
            }
        }
    }

    public partial class App
    {
        /// <summary>The user logged on at start (the user rights manager's current user).</summary>
        public static global::TISIS.UserRights.Data.Users.User CurrentUser
        {
            get { return global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().CurrentUser; }
        }

        internal MainViewModel MainViewModelInstance
        {
            get { return m_MainViewModel; }
        }
    }
}
