// The name the main program's gantt (027 OperationElement, OperationPopup)
// gives a library item's kind.
using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    public partial class LibraryItem
    {
        /// <summary>The kind of element the item holds (<see cref="Type"/>).</summary>
        [XmlIgnore]
        public EnumLibraryElementType ElementType
        {
            get { return Type; }
            set { Type = value; }
        }
    }
}
