using System;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    /// <summary>
    /// Kind of content of a library item as the tools view tests it: a tool article or an operation
    /// (<see cref="LibraryItem.Type"/>).
    /// </summary>
    public enum LibraryContentType
    {
        Operation,
        Tool
    }

    /// <summary>
    /// Further names the library views (027 ToolLibraryView, OperationLibraryView, the operation edit
    /// window) use on a library item: its identity, the operation or program it holds (Element), its
    /// origin, publication date and source number, and whether it belongs to the public default
    /// storage (which may not be deleted).
    /// </summary>
    public partial class LibraryItem
    {
        [System.Xml.Serialization.XmlIgnore]
        public Guid Id { get; set; }

        [XmlIgnore]
        public LibraryOperation LibraryOperation
        {
            get { return Element as LibraryOperation; }
            set { Element = value; }
        }

        [XmlIgnore]
        public object Program
        {
            get { return Element; }
            set { Element = value; }
        }

        [XmlIgnore]
        public LibraryContentType ContentType
        {
            get { return Type == EnumLibraryElementType.ToolArticle ? LibraryContentType.Tool : LibraryContentType.Operation; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public EnumLibraryElementType Origin { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public DateTime PublishDate { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public int Source { get; set; }

        /// <summary>An item of the public default storage may not be deleted.</summary>
        [XmlIgnore]
        public bool IsDefault
        {
            get { return LibraryStorage != null && LibraryStorage.IsPublic; }
        }
    }
}
