namespace Obnotec.TISIS.License
{
    public enum EnumActivationResult
    {
        Valid = 0,
        Invalid = 1,
        OldVersion = 2,
    }

    /// <summary>
    /// Success is zero; any other value is a failure case.
    /// </summary>
    public enum EnumLicenseCheckResult
    {
        Success = 0,
        Failed = 1,
        CorporateNotInDomain = 2,
        MachineNotOnMachine = 3,
    }
}
