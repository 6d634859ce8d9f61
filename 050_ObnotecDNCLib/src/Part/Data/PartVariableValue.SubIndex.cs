// A variable with several values (one per sub-index) is validated value by
// value in the main program.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartVariableValue
    {
        /// <summary>Which value of a multi-valued variable this is (0 for a single value).</summary>
        [XmlIgnore]
        public int PartVariableSubIndex { get; set; }
    }
}
