// The sub-types the main program's gantt popup (027 OperationPopup) gives
// a library item when it stores an operation: the type data of an operation element and the
// collection of operation types it belongs to.
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    /// <summary>The type data of a library element that holds an operation.</summary>
    public class LibraryOperationLibraryElementTypeData
    {
    }

    /// <summary>The operation types a library element holding an operation belongs to.</summary>
    public class LibraryOperationTypeCollection : List<EnumLibraryElementType>
    {
    }

    public partial class LibraryItem
    {
        /// <summary>The type data of the element (for an operation: <see cref="LibraryOperationLibraryElementTypeData"/>).</summary>
        [XmlIgnore]
        public LibraryOperationLibraryElementTypeData DataSubType { get; set; }

        /// <summary>The operation types the element belongs to.</summary>
        [XmlIgnore]
        public LibraryOperationTypeCollection SubType { get; set; }
    }
}
