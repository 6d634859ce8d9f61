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
        Other,
        // The main program asks for the technical documentation, or the operator one for Mastercam machines.
        Technical = 10,
        Operator = 11
    }
}
