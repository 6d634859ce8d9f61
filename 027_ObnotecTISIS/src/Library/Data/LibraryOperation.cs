/*
 * Describes an operation kept in the library: name, machine channel, icon, machine type, unit, ISO
 * code text and the tools it uses, all written to XML except OriginalOperationId. Each setter
 * raises PropertyChanged for binding. Clone produces a copy whose used-tool list and the tools in
 * it are separate objects from the source's.
 */
namespace Obnotec.TISIS.Library.Data
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	using Obnotec.Repository.Data;
	using Obnotec.DNCLib;
	using Obnotec.DNCLib.Part;
	using Obnotec.DNCLib.Part.Articles;
	using Obnotec.DNCLib.Part.Data;
 
	using ICSharpCode.AvalonEdit.Document;



	public class LibraryOperation : INotifyPropertyChanged, ICloneable
	{
		//
		//===================================================================
		// [ PRIVATE VARIABLES ]
		//===================================================================
		//
		#region Private Members
		string m_Name;
		int m_Channel;
		string m_IsoCode;

		EnumMachineType m_MachineType;
		List<LibraryUsedTool> m_UsedTools;
		EnumUnit m_Unit;
		EnumOperationIcon m_Icon;

		#endregion Private Members

		//==========================================
		#region constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public LibraryOperation()
		{
			// A new operation starts with an empty list, so Clone's foreach has a list to walk.
			UsedTools = new List<LibraryUsedTool>(); 
		}

		#endregion constructor




		#region Public Properties
		//==========================================

		#region Attributes

		/// <summary>
		/// Gets or Sets the name
		/// </summary>
		[XmlElement]
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; OnPropertyChanged("Name"); }
		}

		/// <summary>
		/// Gets or Sets the machine channel 
		/// </summary>
		[XmlElement]
		public int Channel
		{
			get { return m_Channel; }
			set { m_Channel = value; OnPropertyChanged("Channel"); }
		}

		/// <summary>
		/// Not written to XML, so an operation read back from XML does not get this value back.
		/// </summary>
		[XmlIgnore]
		public Guid OriginalOperationId { get; set; }

		/// <summary>
		/// Gets or Sets the icon
		/// </summary>
		[XmlElement]
		public EnumOperationIcon Icon
		{
			get { return m_Icon; }
			set { m_Icon = value; OnPropertyChanged("Icon"); }
		}


		/// <summary>
		/// Gets or Sets the machine type
		/// </summary>
		[XmlElement]
		public EnumMachineType MachineType
		{
			get { return m_MachineType; }
			set { m_MachineType = value; OnPropertyChanged("MachineType"); }
		}
	 
		/// <summary>
		/// Gets or Sets the unit
		/// </summary>
		[XmlElement]
		public EnumUnit Unit
		{
			get { return m_Unit; }
			set { m_Unit = value; OnPropertyChanged("Unit"); }
		}
 
		/// <summary>
		/// Gets or Sets the iso code of this operation
		/// </summary>
		[XmlElement]
		public string IsoCode
		{
			get { return m_IsoCode; }
			set { m_IsoCode = value; OnPropertyChanged("IsoCode"); }
		}

		/// <summary>
		/// Gets or Sets the list of used tools
		/// </summary>
		[XmlArray]
		[XmlArrayItem(ElementName = "UsedTool")]
		public List<LibraryUsedTool> UsedTools
		{
			get { return m_UsedTools; }
			set { m_UsedTools = value; OnPropertyChanged("UsedTools"); }
		}


		#endregion Attributes
	 

		#endregion Public Properties
		#region INotifyPropertyChanged implementation
		//====================================================================
		public event PropertyChangedEventHandler PropertyChanged;
		//====================================================================
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			var _Handler = PropertyChanged;
			if (_Handler != null)
				_Handler(this, new PropertyChangedEventArgs(_PropertyName));
		}
		#endregion INotifyPropertyChanged implementation




		public object Clone()
		{
			// MemberwiseClone copies references, so the copy would share the UsedTools list; the
			// event field is copied too, so handlers subscribed on the source also receive the
			// copy's change notifications.
			LibraryOperation _Clone = (LibraryOperation)MemberwiseClone();

			// A fresh list is filled below rather than reusing the source's, so adding or removing
			// tools on the copy does not touch the source.
			_Clone.UsedTools = new List<LibraryUsedTool>();
			foreach (LibraryUsedTool _UsedTool in this.UsedTools)
			{
				// A shallow clone per tool is enough because LibraryUsedTool holds only value-type
				// properties; for a source with tools 3 and 7 the copy gets two new objects
				// numbered 3 and 7, and renumbering one leaves the source's tool as it was.
				_Clone.UsedTools.Add((LibraryUsedTool)_UsedTool.Clone());
			}
 
			return (_Clone);
		}
	}
}
