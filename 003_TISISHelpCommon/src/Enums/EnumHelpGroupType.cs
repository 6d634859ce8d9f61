namespace TISIS.Help.Common.Enums
{
    /// <summary>
    /// Enumeration to regroup help documents to a theme, either standard or machine type related.
    /// </summary>
    public enum EnumHelpGroupType
    {
        /// <summary>
        /// Theme for help documents that do not have to be related to a machine type.
        /// </summary>
        Standard,

        /// <summary>
        /// Theme for help documents related to a machine type.
        /// </summary>
        Machine
    }
}
