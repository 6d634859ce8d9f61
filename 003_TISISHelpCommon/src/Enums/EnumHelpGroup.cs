namespace TISIS.Help.Common.Enums
{
    /// <summary>
    /// Enumeration of the different kinds of standard help groups.
    /// </summary>
    public enum EnumHelpGroup
    {
        /// <summary>
        /// The names matter because StandardHelpGroup.ToString shows them.
        /// </summary>
        Programming,
        Alarms,
        User,
        Other
    }
}
