// The licence dialogs' helper (LicenseCheckDialog, LicenseChangeDialog), written from its callers:
// every call goes to LicenseManager, which keeps the licence, trial and activation checks.
using System.Net.NetworkInformation;

namespace Obnotec.TISIS.License
{
    public static class LicenseHelpers
    {
        /// <summary>The result of the last product key that was refused (Success when none).</summary>
        public static EnumLicenseCheckResult LastLicenseError { get; private set; } = EnumLicenseCheckResult.Success;

        /// <summary>Enters a new product key (LicenseManager.EnterProductKey) and keeps a refusal.</summary>
        public static EnumLicenseCheckResult ChangeLicense(string _ProductKey)
        {
            EnumLicenseCheckResult result = LicenseManager.EnterProductKey(_ProductKey);
            if (result != EnumLicenseCheckResult.Success)
            {
                LastLicenseError = result;
            }
            return result;
        }

        public static void ClearLastLicenseError()
        {
            LastLicenseError = EnumLicenseCheckResult.Success;
        }

        /// <summary>True when a network connection is up.</summary>
        public static bool CheckInternetConnection()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>The free light version: LicenseManager.EnterInLiteMode (no licensed options).</summary>
        public static void GenerateTisisLightActivationSerial()
        {
            LicenseManager.EnterInLiteMode();
        }
    }
}
