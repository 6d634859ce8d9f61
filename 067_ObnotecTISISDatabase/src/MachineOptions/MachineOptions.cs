using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
// OPTIONS_OF_OTHER_MACHINE_TYPES: the option classes written against machine types that EnumMachineType does not have (see the project file).
#if OPTIONS_OF_OTHER_MACHINE_TYPES
using Obnotec.TISIS.Database.MachineOptions.Database;
using Obnotec.TISIS.Database.MachineOptions.Options;
#endif
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
	/// <summary>
	/// Holds one machine's option list, serialized to XML, and applies it to a machine model only
	/// after the control check has been marked as passed.
	/// </summary>
	public partial class MachineOptions : INotifyPropertyChanged
	{
		private List<MachineOption> m_Options;

		private bool m_IsOptionsControlOk;

		private uint m_ID;

		private EnumMachineType m_MachineType;

		private string m_ControlHash;

		private string m_VersionNumber;

		/// <summary>
		/// XmlSerializer can only read and write the option subclasses listed here, so a new
		/// MachineOption type must be added to this list.
		/// </summary>
#if OPTIONS_OF_OTHER_MACHINE_TYPES
		[XmlArrayItem(typeof(G939ChipsBreakerPlusOption))]
		[XmlArrayItem(typeof(G933ThreadingMacroOption))]
		[XmlArrayItem(typeof(TISISNetOption))]
		[XmlArrayItem(typeof(G980PresetModeApproachOption))]
		[XmlArrayItem(typeof(UserRightsManagementOption))]
		[XmlArrayItem(typeof(ProgrammedProductionStopOption))]
		[XmlArrayItem(typeof(MicromecaniqueOption))]
		[XmlArrayItem(typeof(CAxisOperationOption))]
		[XmlArrayItem(typeof(LinearCorrectionOption))]
		[XmlArrayItem(typeof(CAxisCounterOperationOption))]
		[XmlArrayItem(typeof(G960ThreadMillingOption))]
		[XmlArrayItem(typeof(G957PivotMillingOption))]
		[XmlArrayItem(typeof(Z41ManipulatorOption))]
		[XmlArrayItem(typeof(SpindleOrientationAlwaysActiveOption))]
		[XmlArrayItem(typeof(CounterSpindleOrientationAlwaysActiveOption))]
		[XmlArrayItem(typeof(S11SpindleOption))]
		[XmlArrayItem(typeof(G952PolygonTurningOption))]
		[XmlArrayItem(typeof(G962ThreadForIndentationOption))]
		[XmlArrayItem(typeof(PreheatOption))]
		[XmlArrayItem(typeof(TEIProductionManagementOption))]
		[XmlArrayItem(typeof(TEIExternalCorrectionOption))]
		[XmlArrayItem(typeof(OEEProductionOption))]
		[XmlArrayItem(typeof(TisisExtendedInterfaceOption))]
		[XmlArrayItem(typeof(G965ChipsBreakerOption))]
		[XmlArrayItem(typeof(G963InsideHexagonalMillingOption))]
		[XmlArrayItem(typeof(FanucExternalCorrectionOption))]
		[XmlArrayItem(typeof(TransmitOption))]
		[XmlArrayItem(typeof(MultipleProgramsOption))]
#endif
		[XmlArray("Options")]
		public List<MachineOption> Options
		{
			get
			{
				return m_Options;
			}
			set
			{
				m_Options = value;
			}
		}

		/// <summary>
		/// Not serialized, so after loading from XML it is false until set again, and Apply throws
		/// until then.
		/// </summary>
		[XmlIgnore]
		public bool IsOptionsControlOk
		{
			get
			{
				return m_IsOptionsControlOk;
			}
			set
			{
				m_IsOptionsControlOk = value;
				OnPropertyChanged();
			}
		}

		public uint ID
		{
			get
			{
				return m_ID;
			}
			set
			{
				m_ID = value;
				OnPropertyChanged();
			}
		}

		public EnumMachineType MachineType
		{
			get
			{
				return m_MachineType;
			}
			set
			{
				m_MachineType = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Builds a new list on every read, so adding to it does not change Options. It throws if
		/// Options is null.
		/// </summary>
		[XmlIgnore]
		public List<NCMachineOptionAbstract> BackendOptions
		{
			get
			{
				List<NCMachineOptionAbstract> list = new List<NCMachineOptionAbstract>();
				list.AddRange(Options.OfType<NCMachineOptionAbstract>());
				return list;
			}
		}

		public string ControlHash
		{
			get
			{
				return m_ControlHash;
			}
			set
			{
				m_ControlHash = value;
				OnPropertyChanged();
			}
		}

		public string VersionNumber
		{
			get
			{
				return m_VersionNumber;
			}
			set
			{
				m_VersionNumber = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Parameterless constructor for XmlSerializer. It starts with an empty list so reads are
		/// never on null.
		/// </summary>
		public MachineOptions()
		{
			Options = new List<MachineOption>();
		}

#if OPTIONS_OF_OTHER_MACHINE_TYPES
		public MachineOptions(EnumMachineType _MachineSubtype)
		{
			OptionsDatabaseManager optionsDatabaseManager = new OptionsDatabaseManager();
			Options = optionsDatabaseManager.GetDefaultOptionsFor(_MachineSubtype);
		}
#endif

		/// <summary>
		/// Matches options by ID, not by reference. It returns false when no option has that ID,
		/// and the first match wins when IDs repeat.
		/// </summary>
		public bool IsOptionActivated(MachineOption _Option)
		{
			bool result = false;
			foreach (MachineOption option in Options)
			{
				if (option.ID == _Option.ID)
				{
					result = option.IsActive;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Throws MachineOptionsControlException unless IsOptionsControlOk is true. Options are
		/// applied in list order, so a later option can overwrite what an earlier one set.
		/// </summary>
		public void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
		{
			if (IsOptionsControlOk)
			{
				foreach (MachineOption option in Options)
				{
					option.Apply(_Machine, _EnumMachineSubtype);
				}
				return;
			}
			throw new MachineOptionsControlException();
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}
	}
}
