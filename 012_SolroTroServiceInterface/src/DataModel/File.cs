using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;

namespace SolroTro.ServiceInterface.DataModel
{
	public partial class File :INotifyPropertyChanged
	{
		#region Constructor

		public File()
		{
		}
        #endregion
		#region Public Members

		/// <summary>
		/// File Type
		/// </summary>
		[DataMember]
		public EnumFileType FileType
		{
			get
			{
				return _FileType;
			}
			set
			{
				_FileType = value;
				this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
			}
		}

		/// <summary>
		/// File Description
		/// </summary>
		[DataMember]
		public String Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
				this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
			}
		}

		/// <summary>
		/// File ID
		/// </summary>
		[DataMember]
		public long FileID
		{
			get
			{
				return _FileID;
			}
			set
			{
				_FileID = value;
				this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
			}
		}

		/// <summary>
		/// File as Byte array
		/// First call the Base64File for the byte[] refresh
		/// Than you can change the Byte Array and call Base64File to update the Data
		/// </summary>
		[IgnoreDataMember]
		public byte[] BinaryFile
		{
			get
			{
				// A null cache is filled from Base64File. If Base64File is null, FromBase64String
				// throws. Setting Base64File clears this cache.
				if (_BinaryFile == null)
				{
					_BinaryFile = Convert.FromBase64String(this.Base64File);
				}
				return _BinaryFile;
			}
			set
			{
				// Base64 text is set before the cache, so Base64File listeners that read
				// BinaryFile get an array decoded from the new text. A null value throws here,
				// before any field changes.
				this.Base64File = Convert.ToBase64String(value);
				_BinaryFile = value;
				this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
			}
		}

        /// <summary>
        /// File as Base64 String.
        /// BinaryFile automatically converted .
        /// </summary>
        [DataMember]
        public string Base64File
        {
            // Only this text is serialized. BinaryFile is ignored on the wire and rebuilt on the
            // receiving side.
            get { return this._Base64File; }
            set
            {
                this._Base64File = value;
                this._BinaryFile = null;
			    this.OnPropertyChanged(MethodBase.GetCurrentMethod().GetPropertyName());
            }
        }

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Protected Methods

		protected virtual void OnPropertyChanged(string _PropertyName)
		{
		    var handler = PropertyChanged;
		    handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion Protected Methods

		#region Private Fields
		private EnumFileType _FileType;
		private String _Description;
		private long _FileID;
	    private byte[] _BinaryFile;
        private String _Base64File;
        #endregion Private Fields
	}
}
