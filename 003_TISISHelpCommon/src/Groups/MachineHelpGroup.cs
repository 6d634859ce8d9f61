using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using TISIS.Help.Common.Enums;

namespace TISIS.Help.Common.Groups
{
    /// <summary>
    /// Class representing a <see cref="EnumHelpGroupType.Machine"/> group.
    /// </summary>
    public sealed class MachineHelpGroup : HelpGroupBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MachineHelpGroup()
        {
            // A new machine group is Unknown until it is set.
            MachineType = EnumMachineType.Unknown;
        }

        /// <inheritdoc/>
        public override EnumHelpGroupType GroupType
        {
            get { return EnumHelpGroupType.Machine; }
        }

        /// <summary>
        /// Gets or sets the type of machine of the group.
        /// It allows precise assignation of a documentation about a machine type.
        /// </summary>
        public EnumMachineType MachineType { get; set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The machine type name is what ToString shows for the group.
            return MachineType.ToString();
        }
    }
}
