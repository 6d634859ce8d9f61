// MainViewModel.Instance: SHELL's (Joined/SHELL/LicenseStart.SHELL.cs); SupportPackages: MACH's.
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The program's user rights manager.</summary>
        public global::TISIS.UserRights.Data.UserRightsManager UserRightsManager
        {
            get { return global::TISIS.UserRights.Data.UserRightsManager.InstanceOf(); }
        }
    }
}
