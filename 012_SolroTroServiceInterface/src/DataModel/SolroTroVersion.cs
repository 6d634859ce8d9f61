using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;

namespace SolroTro.ServiceInterface.DataModel
{
	/// <summary>
	/// Stores a version number settable by consumer
	/// </summary>
	public class SolroTroVersion : INotifyPropertyChanged, IEquatable<SolroTroVersion>, ICloneable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SolroTroVersion()
		{
			// Defaults are None and an empty string rather than null, so a freshly built instance
			// compares equal to another fresh one.
			_ConnectivityPackType = EnumConnectivityPackType.None;
			_Version = "";
		}

		EnumConnectivityPackType _ConnectivityPackType;
		[DataMember]
		public EnumConnectivityPackType ConnectivityPackType
		{
			get => _ConnectivityPackType;
			set
			{
				_ConnectivityPackType = value;
				OnPropertyChanged(nameof(ConnectivityPackType));
			}
		}

		string _Version;
		[DataMember]
		public string Version
		{
			get => _Version;
			set 
			{
				_Version = value;
				OnPropertyChanged(nameof(Version)); 
			}
		}

		/// <summary>
		/// Returns true if the other contains the same values
		/// </summary>
		public bool Equals(SolroTroVersion _Other)
		{
			// Throws NullReferenceException when _Other is null. Version is compared ordinally, so
			// case matters.
			if (this.ConnectivityPackType != _Other.ConnectivityPackType)
				return false;

			if (string.CompareOrdinal(this.Version, _Other.Version) != 0)
				return false;

			return true;
		}

		/// <summary>
		/// Creates a copy
		/// </summary>
		public object Clone()
		{
			// Both data fields are an enum and a string, so a shallow copy is independent of the
			// source. Event subscribers are not carried over.
			SolroTroVersion clone = (SolroTroVersion)this.MemberwiseClone();
			clone.PropertyChanged = null;
			return clone;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the name when the argument is omitted. The setters still pass
		/// nameof explicitly.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler == null)
			{
				return;
			}
			handler(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
