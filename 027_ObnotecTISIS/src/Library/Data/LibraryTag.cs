namespace Obnotec.TISIS.Library.Data
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	/// <summary>
	/// Defines a library tag
	/// </summary>
	public class LibraryTag : INotifyPropertyChanged, ICloneable
	{
		/// <summary>
		/// Name and Value are written as XML attributes, so each one appears once per Tag element.
		/// </summary>
		private string m_Value;
		private string m_Name;

		/// <summary>
		/// Gets or Sets the name of the tag
		/// </summary>
		[XmlAttribute]
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; OnPropertyChanged("Name"); }
		}


		/// <summary>
		/// Gets or Sets the value of the tag
		/// </summary>
		[XmlAttribute]
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; OnPropertyChanged("Value"); }
		}


		/// <summary>
		/// Only strings and the event delegate are copied, so the clone still raises events to the
		/// same subscribers as the source.
		/// </summary>
		public object Clone()
		{
			return MemberwiseClone();
		}


		#region INotifyPropertyChanged 

		public event PropertyChangedEventHandler PropertyChanged;
 
		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			PropertyChangedEventHandler _Handler = PropertyChanged;
			if (_Handler != null)
				_Handler(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion INotifyPropertyChanged 
 
	}
}
