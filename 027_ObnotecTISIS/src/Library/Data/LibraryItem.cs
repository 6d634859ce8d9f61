/*
 * Holds one library entry that is serialized to XML under an "Item" root: title, description,
 * author, lock flag, position, element type, text content and a tag list. The file name, the
 * storage it came from, the runtime Element object and the file modification time are left out of
 * the XML. Every property setter raises PropertyChanged so bound views refresh. Clone gives a copy
 * with its own tags and, where the element allows it, its own Element, and the copy raises no
 * events to the source's listeners.
 */
namespace Obnotec.TISIS.Library.Data
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	using Obnotec.Repository.Data;
	using Obnotec.DNCLib.Part;
	using Obnotec.DNCLib.Part.Articles;
	using Obnotec.DNCLib.Part.Data;
 
	using ICSharpCode.AvalonEdit.Document;


	/// <summary>
	/// Encapsulates an item in the library
	/// </summary>
	[XmlRoot(ElementName="Item")]
	public class LibraryItem : INotifyPropertyChanged, ICloneable
	{
		/// <summary>
		/// Names for entries in Tags, read and written through the TagCollection string indexer,
		/// which reads an absent name as an empty string.
		/// </summary>
		public const string LIBRARY_ITEM_TAG_MACHINE_TYPE = "MACHINE_TYPE";
		public const string LIBRARY_ITEM_TAG_LIBRARY_TYPE = "LIBRARY_TYPE";
		public const string LIBRARY_ITEM_TAG_UNIT = "UNIT";
		public const string LIBRARY_ITEM_TAG_ORIGINAL_NAME = "ORIGINAL_NAME";

		//
		//===================================================================
		// [ PRIVATE VARIABLES ]
		//===================================================================
		//
		#region Private Members
 
		TagCollection m_Tags;
		string m_Author;
		DateTime m_LastUpdated;
		string m_Description;
		string m_Title;
		EnumLibraryElementType m_Type;
		string m_Content;
		object m_Element;
		bool m_IsLocked; 
		LibraryStorage m_LibraryStorage;
		string m_FileName;
		int m_Position;
	 
		#endregion Private Members

		//==========================================
		#region constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public LibraryItem()
		{
			// Starting with an empty tag list means Clone's Tags.Clone() call has a collection to
			// copy on a new item, and the empty strings are written as empty XML elements rather
			// than left out.
			Tags = new  TagCollection();
			Title = "";
			Description = "";
			Author = "";
		}

		#endregion constructor




		#region Public Properties
		//==========================================

		[XmlIgnore]
		public string FileName
		{
			get { return m_FileName; }
			set { m_FileName = value; OnPropertyChanged("FileName"); }
		}
 
		[XmlIgnore]
		public LibraryStorage LibraryStorage
		{
			get { return m_LibraryStorage; }
			set { m_LibraryStorage = value; OnPropertyChanged("LibraryStorage"); }
		}
 
		[XmlElement]
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; OnPropertyChanged("Title"); }
		}

		[XmlElement]
		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; OnPropertyChanged("Description"); }
		}

		[XmlElement]
		public DateTime LastUpdated
		{
			get { return m_LastUpdated; }
			set { m_LastUpdated = value; OnPropertyChanged("LastUpdated"); }
		}
	 
		[XmlElement]
		public string Author
		{
			get { return m_Author; }
			set { m_Author = value; OnPropertyChanged("Author"); }
		}
	 
		[XmlElement]
		public bool IsLocked
		{
			get { return m_IsLocked; }
			set { m_IsLocked = value; OnPropertyChanged("IsLocked"); }
		}

		[XmlElement]
		public int Position
		{
			get { return m_Position; }
			set { m_Position = value; OnPropertyChanged("Position"); }
		}
	 
		[XmlElement]
		public EnumLibraryElementType Type
		{
			get { return m_Type; }
			set { m_Type = value; OnPropertyChanged("Type"); }
		}

		/// <summary>
		/// Gets or Sets the content of the item. (Usually the ISO code of a subprogram or operation!)
		/// </summary>
		[XmlElement]
		public string Content
		{
			get { return m_Content; }
			set { m_Content = value; OnPropertyChanged("Content"); }
		}

		/// <summary>
		/// Not serialized; Clone tries to give the copy its own instance of this object.
		/// </summary>
		[XmlIgnore]
		public object Element
		{
			get { return m_Element; }
			set { m_Element = value; OnPropertyChanged("Element"); }
		}
	 
		[XmlArray]
		[XmlArrayItem(ElementName = "Tag")]
		public TagCollection Tags
		{
			get { return m_Tags; }
			set { m_Tags = value; OnPropertyChanged("Tags"); }
		}

		/// <summary>
		/// Gets or Sets the modification time of the item
		/// </summary>
		[XmlIgnore]
		public DateTime FileModificationTime
		{
			get;
			set;
		}


		public object Clone()
		{
			// MemberwiseClone copies field references, so the copy would share the event
			// subscribers and the tag list with the source; both are replaced below.
			LibraryItem _Clone = (LibraryItem)MemberwiseClone();
			// Clearing the event keeps changes on the copy from notifying the source item's
			// listeners.
			_Clone.PropertyChanged = null;

			// TagCollection.Clone clones each LibraryTag, so editing a tag value on the copy
			// leaves the source's tags unchanged.
			_Clone.Tags = (TagCollection)Tags.Clone();

			try
			{
				// Dynamic dispatch calls a Clone method if Element's runtime type has one; if
				// Element is null or has no usable Clone, the exception is swallowed and the copy
				// keeps the same Element reference that MemberwiseClone gave it.
				_Clone.Element = ((dynamic)Element).Clone();
			}
			catch (Exception)
			{}

			return (_Clone);
		}

		#endregion Public Properties
		#region INotifyPropertyChanged implementation
		//====================================================================
		public event PropertyChangedEventHandler PropertyChanged;
		//====================================================================
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			// Taking the handler into a local before the null check means a handler removed
			// between the check and the call cannot cause a null call.
			var _Handler = PropertyChanged;
			if (_Handler != null)
				_Handler(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion INotifyPropertyChanged implementation


	}
}
