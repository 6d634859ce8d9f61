// Three calls name a static class where the program only has a namespace of that name
// (Obnotec.TISIS.Utilities, Obnotec.TISIS.Authorization, Obnotec.TISIS.Version would hide System.Version).
// Each class is nested in the one calling view, so the call binds there and nowhere else.
using System;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.License;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Controls.Library
{
    public partial class MultiMachineSelector
    {
        private static class TISIS
        {
            /// <summary>What the installed version (its licence) allows.</summary>
            internal static class Version
            {
                /// <summary>
                /// A machine type is offered when the licence is valid and licenses either all machines or the
                /// option named after the machine type (the machine options carry the machine plug-ins' names).
                /// </summary>
                internal static bool IsAllowedMachine(EnumMachineType _MachineType)
                {
                    if (!LicenseManager.IsLicenseValid)
                    {
                        return false;
                    }
                    if (LicenseManager.IsOptionLicenced(EnumLicenseOptions.ALL_MACHINE_LIST))
                    {
                        return true;
                    }
                    EnumLicenseOptions l_Option;
                    return Enum.TryParse(_MachineType.ToString(), out l_Option) && l_Option != EnumLicenseOptions.None
                        && LicenseManager.IsOptionLicenced(l_Option);
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.SupportManagement
{
    public partial class SupportManagementView
    {
        private static class Utilities
        {
            /// <summary>File dialog filter for one extension: "Description (*.ext)|*.ext".</summary>
            internal static string CreateFilterString(string _Extension, string _Description)
            {
                string l_Pattern = "*." + _Extension.ToLowerInvariant();
                return string.Format("{0} ({1})|{1}", _Description, l_Pattern);
            }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The logged-on user (null before anyone logs on).</summary>
        private global::TISIS.UserRights.Data.Users.User CurrentUser
        {
            get { return UserSecurityManager.Instance.User; }
        }

        private static class Authorization
        {
            /// <summary>True when the user is the logged-on one and holds the application option.</summary>
            internal static bool IsAuthorized(global::TISIS.UserRights.Data.Users.User _User, EnumApplicationOption _Option)
            {
                return _User != null && _User == UserSecurityManager.Instance.User && RightManager.GetApplicationOption(_Option);
            }
        }
    }
}
