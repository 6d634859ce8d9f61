// What the main program's gantt popup (027 OperationPopup) gives a library
// item when it stores an operation: its place in the library and the operation's kind.
using Obnotec.DNCLib.Part.Data;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    public partial class LibraryItem
    {
        /// <summary>The item's place in its library (<see cref="Position"/>; one above the highest when added).</summary>
        [XmlIgnore]
        public int ID
        {
            get { return Position; }
            set { Position = value; }
        }

        /// <summary>The kind (icon) of the operation the item holds.</summary>
        [XmlElement]
        [System.Xml.Serialization.XmlIgnore]
        public EnumOperationIcon OperationType { get; set; }
    }
}
