// Names the main program's part-variable dialogs and constant pages call on
// a part variable: the text codes of its description and comment, its value, its number and the
// variable a restored entry is linked to.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartVariableValue
    {
        /// <summary>The text code the description is translated from.</summary>
        [XmlIgnore]
        public string DescriptionCode { get; set; }

        /// <summary>The text code the comment is translated from.</summary>
        [XmlIgnore]
        public string CommentCode { get; set; }

        /// <summary>The variable this entry is linked to.</summary>
        [XmlIgnore]
        public PartVariableValue LinkedPartVariableValue { get; set; }

        /// <summary>The variable's number (<see cref="Number"/>).</summary>
        [XmlIgnore]
        public int PartVariableIndex
        {
            get { return this.Number; }
        }

        /// <summary>The variable's value (<see cref="Value"/>).</summary>
        public double? GetValue()
        {
            return this.Value;
        }
    }
}
