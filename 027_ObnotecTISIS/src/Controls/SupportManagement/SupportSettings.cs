/*
 * Holds the settings of one support entry, and each setter raises PropertyChanged. XmlSerializer
 * writes MachineType, SupportNumber, OptionNumber, TestCompatibility, TspkType and TspkFileName as
 * elements and skips Image and Description. The constructor takes the compatibility flag and
 * machine type from application settings and empties the text fields. Clone builds a fresh
 * instance through that constructor and copies the fields over, except Image.
 */
#region

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.TISIS.Package;

#endregion Usings

namespace Obnotec.TISIS.Controls.SupportManagement
{
	using Settings = Obnotec.TISIS.Properties.Settings;
	using Model = Obnotec.TISIS.Package.Model;
	public partial class SupportSettings : INotifyPropertyChanged, ICloneable
	{
		#region +++ Fields +++

		EnumMachineType _MachineType;
		int _SupportNumber;
		string _OptionNumber;
		bool _TestCompatibility;
		Model.EnumTspkType _TspkType;
		string _TspkFileName;
		byte[] _Image;
		string _Description;

		#endregion Fields

		#region +++ Constructor +++

		/// <summary>
		/// The values go through the setters, but no listener can be attached yet. TspkType keeps
		/// its enum default.
		/// </summary>
		public SupportSettings()
		{
			TestCompatibility = Settings.Default.MachigeWithSupportPeper;
			// The stored integer is cast without a range check, so a value with no named member
			// still passes.
			MachineType = (EnumMachineType)Settings.Default.SelectedMachineType;
			SupportNumber = 0;
			OptionNumber = "";
			TspkFileName = "";
			Image = null;
			Description = "";
		}

		#endregion Constructor

		#region +++ Properties +++

		[XmlElement]
		public EnumMachineType MachineType
		{
			get
			{
				return _MachineType;
			}
			set
			{
				_MachineType = value;
				OnPropertyChanged(nameof(MachineType));
			}
		}
		[XmlElement]
		public int SupportNumber
		{
			get
			{
				return _SupportNumber;
			}
			set
			{
				_SupportNumber = value;
				OnPropertyChanged(nameof(SupportNumber));
			}
		}
		[XmlElement]
		public string OptionNumber
		{
			get
			{
				return _OptionNumber;
			}
			set
			{
				_OptionNumber = value;
				OnPropertyChanged(nameof(OptionNumber));
			}
		}
		[XmlElement]
		public bool TestCompatibility
		{
			get
			{
				return _TestCompatibility;
			}
			set
			{
				_TestCompatibility = value;
				OnPropertyChanged(nameof(TestCompatibility));
			}
		}
		[XmlElement]
		public Model.EnumTspkType TspkType
		{
			get
			{
				return _TspkType;
			}
			set
			{
				_TspkType = value;
				OnPropertyChanged(nameof(TspkType));
			}
		}
		[XmlElement]
		public string TspkFileName
		{
			get
			{
				return _TspkFileName;
			}
			set
			{
				_TspkFileName = value;
				OnPropertyChanged(nameof(TspkFileName));
			}
		}
		/// <summary>
		/// Image and Description are skipped during XML serialization. After deserialization they
		/// keep the constructor values: null and an empty string.
		/// </summary>
		[XmlIgnore]
		public byte[] Image
		{
			get
			{
				return _Image;
			}
			set
			{
				_Image = value;
				OnPropertyChanged(nameof(Image));
			}
		}
		[XmlIgnore]
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				_Description = value;
				OnPropertyChanged(nameof(Description));
			}
		}

		#endregion Properties

		#region +++ Events +++

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion Events

		#region +++ OnPropertyChanged +++

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler lHandler = PropertyChanged;
			if (lHandler != null)
			{
				lHandler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		#endregion OnPropertyChanged

		#region +++ Clone +++

		/// <summary>
		/// Image is not copied, so the clone's Image stays null. Description is copied even though
		/// it is not serialized. Strings and enums are shared by value.
		/// </summary>
		public object Clone()
		{
			SupportSettings lResult = new SupportSettings();

			lResult.MachineType = MachineType;
			lResult.SupportNumber = SupportNumber;
			lResult.OptionNumber = OptionNumber;
			lResult.TestCompatibility = TestCompatibility;
			lResult.TspkType = TspkType;
			lResult.TspkFileName = TspkFileName;
			lResult.Description = Description;

			return lResult;
		}
		#endregion Clone
	}
}
