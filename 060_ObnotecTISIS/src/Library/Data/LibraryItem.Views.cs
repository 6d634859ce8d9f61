using System;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    /// <summary>
    /// The names under which the library views (027 ToolLibraryView, OperationLibraryView) read and
    /// set a library item's members: the element it holds (Data), its place in the list (Order),
    /// its serialized content (XmlData, Xml), its title (Name), its storage (Storage), its lock
    /// (IsReadOnly), its author (CreatedBy), its last update (LastModificationDate) and its kind
    /// (ItemType).
    /// </summary>
    public partial class LibraryItem
    {
        [XmlIgnore]
        public object Data
        {
            get { return Element; }
            set { Element = value; }
        }

        [XmlIgnore]
        public int Order
        {
            get { return Position; }
            set { Position = value; }
        }

        [XmlIgnore]
        public string XmlData
        {
            get { return Content; }
            set { Content = value; }
        }

        [XmlIgnore]
        public string Xml
        {
            get { return Content; }
            set { Content = value; }
        }

        [XmlIgnore]
        public string Name
        {
            get { return Title; }
            set { Title = value; }
        }

        [XmlIgnore]
        public LibraryStorage Storage
        {
            get { return LibraryStorage; }
            set { LibraryStorage = value; }
        }

        [XmlIgnore]
        public bool IsReadOnly
        {
            get { return IsLocked; }
            set { IsLocked = value; }
        }

        [XmlIgnore]
        public string CreatedBy
        {
            get { return Author; }
            set { Author = value; }
        }

        [XmlIgnore]
        public DateTime LastModificationDate
        {
            get { return LastUpdated; }
            set { LastUpdated = value; }
        }

        [XmlIgnore]
        public EnumLibraryElementType ItemType
        {
            get { return Type; }
            set { Type = value; }
        }
    }

    /// <summary>
    /// The value of the tag of the given name ("" when there is none), as the library views read it.
    /// </summary>
    public partial class TagCollection
    {
        public string GetTagValue(string _Name)
        {
            return this[_Name];
        }
    }

    /// <summary>
    /// The names under which the library views set a tag's name (Key, Text).
    /// </summary>
    public partial class LibraryTag
    {
        [XmlIgnore]
        public string Key
        {
            get { return Name; }
            set { Name = value; }
        }

        [XmlIgnore]
        public string Text
        {
            get { return Name; }
            set { Name = value; }
        }
    }
}
