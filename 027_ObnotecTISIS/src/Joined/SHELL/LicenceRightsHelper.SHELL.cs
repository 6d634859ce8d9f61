// The licence manager takes the options away from the session's Windows user when the licence
// has no valid confirmation (RightManager.GetCurrentWindowsUser, LicenceRightsHelper.SetLicenceRight).
// The application options are held once for the program (RightManager), for the user it runs for.
using System;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.License;

namespace Obnotec.TISIS.Right
{
    public static partial class RightManager
    {
        /// <summary>The Windows user the program runs for (DOMAIN\name).</summary>
        public static string GetCurrentWindowsUser()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }
    }

    public static class LicenceRightsHelper
    {
        /// <summary>
        /// Sets the licence right of the option (every option for ALL) for the user. An option is
        /// only granted while the licence is valid; taking rights away always applies.
        /// </summary>
        public static void SetLicenceRight(string _User, EnumApplicationOption _Option, bool _Value)
        {
            if (_Value && !(LicenseManager.IsLicenseValid && LicenseManager.IsOptionLicenced(EnumLicenseOptions.Valid)))
                return;
            if (_Option != EnumApplicationOption.ALL)
            {
                RightManager.SetApplicationOption(_Option, _Value);
                return;
            }
            foreach (EnumApplicationOption _Each in Enum.GetValues(typeof(EnumApplicationOption)))
            {
                if (_Each != EnumApplicationOption.ALL)
                    RightManager.SetApplicationOption(_Each, _Value);
            }
        }
    }
}
