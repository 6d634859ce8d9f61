namespace Obnotec.TISIS.Library.Data
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	using Obnotec.DNCLib;
	using Obnotec.DNCLib.Part.Data;


	/// <summary>
	/// Tool entry with its own change notification. It has no Clone, so copying it shares the same
	/// ToolArticle.
	/// </summary>
	public class LibraryTool : INotifyPropertyChanged
	{
		string m_Name;
		int m_Channel;
		EnumMachineType m_MachineType;
		EnumUnit m_Unit;
		ToolArticle m_ToolArticle;
 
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
		/// Gets the machine type
		/// </summary>
		[XmlElement]
		public EnumMachineType MachineType
		{
			get { return m_MachineType; }
			set { m_MachineType = value; OnPropertyChanged("MachineType"); }
		}
 

		/// <summary>
		/// Gets the unit
		/// </summary>
		[XmlElement]
		public EnumUnit Unit
		{
			get { return m_Unit; }
			set { m_Unit = value; OnPropertyChanged("Unit"); }
		}


		/// <summary>
		/// Gets an object representing all tools attributes
		/// </summary>
		[XmlElement]
		public ToolArticle ToolArticle
		{
			// ToolArticle is written as a nested XML element, so its type must be serializable by
			// XmlSerializer.
			get { return m_ToolArticle; }
			set { m_ToolArticle = value; OnPropertyChanged("ToolArticle"); }
		}
	 
 
		#region INotifyPropertyChanged 

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The event is read into a local once, so a handler removed at the same moment cannot
		/// cause a null call.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			PropertyChangedEventHandler _Handler = PropertyChanged;
			if (_Handler != null)
				_Handler(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion INotifyPropertyChanged 

	}
}
