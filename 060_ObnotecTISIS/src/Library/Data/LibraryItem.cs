using System;
using System.ComponentModel;
using Obnotec.DNCLib;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Library.NameServer.Properties;

namespace Obnotec.TISIS.Library.Data
{
    /// <summary>
    /// Serialized as an "Item" element. Members marked XmlIgnore (file name, storage, element
    /// object, file time) stay out of the XML and must be set again after loading.
    /// </summary>
    [XmlRoot(ElementName = "Item")]
    public partial class LibraryItem : INotifyPropertyChanged, ICloneable 
    {
        /// <summary>
        /// Well-known tag names stored in Tags. The string values are what appear in the XML, so
        /// changing them breaks the match with items saved earlier.
        /// </summary>
        public const string LIBRARY_ITEM_TAG_MACHINE_TYPE = "MACHINE_TYPE";
        public const string LIBRARY_ITEM_TAG_LIBRARY_TYPE = "LIBRARY_TYPE";
        public const string LIBRARY_ITEM_TAG_UNIT = "UNIT";
        public const string LIBRARY_ITEM_TAG_ORIGINAL_NAME = "ORIGINAL_NAME";

        /// <summary>
        /// Backing fields. Every setter except FileModificationTime raises PropertyChanged with a
        /// name taken from the resource strings.
        /// </summary>
        private TagCollection _Tags;
        private string _Author;
        private DateTime _LastUpdated;
        private string _Description;
        private string _Title;
        private EnumLibraryElementType _Type;
        private string _Content;
        private object _Element;
        private bool _IsLocked;
        private LibraryStorage _LibraryStorage;
        private string _FileName;
        private int _Position;
        private DateTime _FileModificationTime;

        /// <summary>
        /// Creates a new library item 
        /// </summary>
        public LibraryItem()
        {
            // Tags starts as an empty collection and the text fields as empty strings, so a new
            // item never returns null for them before its first assignment. Content has no such
            // default and stays null.
            _Tags = new TagCollection();
            _Author = "";
            _Title = "";
            _Description = "";
        }

        /// <summary>
        /// Gets or sets the associated file name
        /// </summary>
        [XmlIgnore]
        public string FileName
        {
            get { return _FileName; }
            set
            {
                _FileName = value;
                // The event name comes from the resources rather than CallerMemberName, so
                // listeners must match the resource text.
                OnPropertyChanged(Resources.PROP_NAME_FILE_NAME);
            }
        }

        /// <summary>
        /// Gets or sets the file the item is stored in.
        /// </summary>
        [XmlIgnore]
        public LibraryStorage LibraryStorage
        {
            get { return _LibraryStorage; }
            set
            {
                _LibraryStorage = value;
                // Raised under the resource name PROP_NAME_LISTING_STORAGE, not under a name built
                // from the property.
                OnPropertyChanged(Resources.PROP_NAME_LISTING_STORAGE);
            }
        }

        /// <summary>
        /// Gets or sets the title of the item
        /// </summary>
        [XmlElement]
        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                OnPropertyChanged(Resources.PROP_NAME_TITLE);
            }
        }

        /// <summary>
        /// Gets or sets the description of the item
        /// </summary>
        [XmlElement]
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                OnPropertyChanged(Resources.PROP_NAME_DESCRIPTION);
            }
        }

        /// <summary>
        /// Gets or sets the last time the item was updated
        /// </summary>
        [XmlElement]
        public DateTime LastUpdated
        {
            get { return _LastUpdated; }
            set
            {
                _LastUpdated = value;
                OnPropertyChanged(Resources.PROP_NAME_LAST_UPDATED);
            }
        }

        /// <summary>
        /// Gets or sets the author 
        /// </summary>
        [XmlElement]
        public string Author
        {
            get { return _Author; }
            set
            {
                _Author = value;
                OnPropertyChanged(Resources.PROP_NAME_AUTHOR);
            }
        }

        /// <summary>
        /// Gets or sets whether the item is locked and cannot be edited
        /// </summary>
        [XmlElement]
        public bool IsLocked
        {
            get { return _IsLocked; }
            set
            {
                _IsLocked = value;
                OnPropertyChanged(Resources.PROP_NAME_IS_LOCKED);
            }
        }

        /// <summary>
        /// Gets or sets the position of the item. Using in tool library for re-sorting the internally
        /// sorted  items.
        /// </summary>
        [XmlElement]
        public int Position
        {
            // Only stores the number. Any re-sorting by position is left to the code that reads
            // it.
            get { return _Position; }
            set
            {
                _Position = value;
                OnPropertyChanged(Resources.PROP_NAME_POSITION);
            }
        }

        /// <summary>
        /// Gets or sets the element type (NC Program, Thumbnail, Tool, ...)
        /// </summary>
        [XmlElement]
        public EnumLibraryElementType Type
        {
            get { return _Type; }
            set
            {
                _Type = value;
                OnPropertyChanged(Resources.PROP_NAME_TYPE);
            }
        }

        /// <summary>
        /// Gets or sets the content (NC program as plain text / Image as base-64 string)
        /// </summary>
        [XmlElement]
        public string Content
        {
            get { return _Content; }
            set
            {
                _Content = value;
                OnPropertyChanged(Resources.PROP_NAME_CONTENT);
            }
        }

        /// <summary>
        /// Gets or sets a custom element object that is not serialized !
        /// </summary>
        [XmlIgnore]
        public object Element
        {
            get { return _Element; }
            set
            {
                _Element = value;
                OnPropertyChanged(Resources.PROP_NAME_ELEMENT);
            }
        }

        /// <summary>
        /// Gets or sets the tags of the item
        /// </summary>
        [XmlArrayItem(ElementName = "Tag"), XmlArray]
        public TagCollection Tags
        {
            // The setter accepts null. Clone reads Tags.Clone() without a check, so a null
            // collection makes Clone throw.
            get { return _Tags; }
            set
            {
                _Tags = value;
                OnPropertyChanged(Resources.PROP_NAME_TAGS);
            }
        }

        /// <summary>
        /// Gets or sets the file modification time.
        /// </summary>
        [XmlIgnore]
        public DateTime FileModificationTime 
        {
            // Unlike the other properties, this one raises no PropertyChanged, so bound views do
            // not see changes to it.
            get { return _FileModificationTime; }
            set { _FileModificationTime = value; }
        }

        /// <summary>
        /// Clones the object
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            //First make a simple copy
            LibraryItem _Copy = (LibraryItem) this.MemberwiseClone();
            _Copy.PropertyChanged = null;

            //Now do a deep copy of the tags
            _Copy.Tags = (TagCollection) this.Tags.Clone();

            // Any exception from the dynamic call is swallowed, and the copy made above is kept.
            try
            {
                dynamic sourceAsDynamic = this.Element;
                _Copy.Element = sourceAsDynamic.Clone();
            }
            catch (Exception)
            {
            }
            // Besides the separate tag collection and the cloned element (when it has a Clone
            // method), the copy shares every other reference with the source, including
            // LibraryStorage.
            return _Copy;
        }

        /// <summary>
        /// Event that is raised when a property changes
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Implementation of the property changed event
        /// </summary>
        /// <param name="_PropertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Checks for handlers first, because raising the event with no subscribers would throw
            // NullReferenceException.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
