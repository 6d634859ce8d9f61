/*
 * Holds a file's type, description and numeric id as a bindable, serializable record. Each setter
 * stores the value, then raises PropertyChanged with that property's name, and Clone hands out a
 * shallow copy.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.DataModel
{
	public class FileReference : INotifyPropertyChanged, System.ICloneable
	{
		private EnumFileType fileType;

		private string description;

		private long fileId;

		public FileReference()
		{
		}

		[DataMemberAttribute()]
		public EnumFileType FileType
		{
			get
			{
				return this.fileType;
			}

			set
			{
				this.fileType = value;
				this.OnPropertyChanged("FileType");
			}
		}

		[DataMemberAttribute()]
		public string Description
		{
			get
			{
				return this.description;
			}

			set
			{
				this.description = value;
				this.OnPropertyChanged("Description");
			}
		}

		[DataMemberAttribute()]
		public long FileID
		{
			get
			{
				return this.fileId;
			}

			set
			{
				this.fileId = value;
				// Raises the change notification under "FileID", so a view bound
				// to FileID is told when it changes.
				this.OnPropertyChanged("FileID");
			}
		}

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The handler is copied to a local first, so a subscriber removing itself between the null
		/// check and the call can't leave a null delegate to invoke.
		/// </summary>
		protected virtual void OnPropertyChanged(string _PropertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		#endregion
		/// <summary>
		/// MemberwiseClone also copies the PropertyChanged delegate, so the copy notifies the same
		/// subscribers as the original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
