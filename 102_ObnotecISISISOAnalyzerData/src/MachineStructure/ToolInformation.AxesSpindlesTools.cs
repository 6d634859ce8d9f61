using System.Collections.Generic;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>Axis orientation of a tool, as the analyzer's tool selection reads it.</summary>
    public partial class ToolInformation
    {
        /// <summary>Directions along which the tool is oriented (true) or not.</summary>
        public Dictionary<EnumAxisDirection, bool> OrientedDirections { get; set; } = new Dictionary<EnumAxisDirection, bool>();
    }

    /// <summary>Automation object of a machine, as the analyzer's tool selection hands it to its pause.</summary>
    public partial class MachineDefinition
    {
        /// <summary>Automation (COM) object of the machine, or null.</summary>
        public object ComObject { get; set; }
    }
}
