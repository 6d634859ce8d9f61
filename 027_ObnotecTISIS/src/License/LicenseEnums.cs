/*
 * Declares the results of license activation and of license checks.
 */
namespace Obnotec.TISIS.License
{
    public enum EnumActivationResult
    {
        Valid = 0,
        Invalid = 1,
        OldVersion = 2,
        /// <summary>
        /// Success and activateOK equal Valid (0), and FailedInvalidLicenseFile and
        /// activateErrorConfirmCodeIsChecked equal Invalid (1), so a switch can list only one name
        /// per value.
        /// </summary>
        Success = Valid,
        FailedInvalidLicenseFile = Invalid,
        SuccessTisisContingencyActivation = 3,
        activateOK = Success,
        activateErrorConfirmCodeIsChecked = Invalid,
    }

    public enum EnumLicenseCheckResult
    {
        Success = 0,
        Failed = 1,
        CorporateNotInDomain = 2,
        MachineNotOnMachine = 3,
        VALID = Success,
        Ok = Success,
        Trial = 4,
        SerialNumberExpired = 5,
        REQUIRE_TISIS_FLEX = 6,
        REQUIRE_TISIS_CONTINGENCY = 7,
    }
}
