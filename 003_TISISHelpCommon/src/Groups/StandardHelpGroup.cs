using TISIS.Help.Common.Enums;

namespace TISIS.Help.Common.Groups
{
    /// <summary>
    /// Group class thas is used as a <see cref="EnumHelpGroupType.Standard"/> group that is not asociated with any machine programming langage.
    /// </summary>
    public sealed class StandardHelpGroup : HelpGroupBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StandardHelpGroup()
        {
            // A new group is Other until it is set.
            HelpGroup = EnumHelpGroup.Other;
        }

        /// <summary>
        /// Gets or sets the <see cref="EnumHelpGroup"/> of the current group.
        /// </summary>
        public EnumHelpGroup HelpGroup { get; set; }

        /// <inheritdoc/>
        public override EnumHelpGroupType GroupType
        {
            get { return EnumHelpGroupType.Standard; }
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // This text, the enum name, is what ToString shows for the group.
            return HelpGroup.ToString();
        }
    }
}
