namespace TISIS.Help.Common.Enums
{
    /// <summary>
    /// DocumentationType falls back to Other when it is not set.
    /// </summary>
    public enum EnumHelpDocumentationType
    {
        Installation,
        Safety,
        ISOProgramming,
        PTOProgramming,
        Maintenance,
        Troubleshooting,
        Alarms,
        User,
        TipsAndTricks,
        Other
    }
}
