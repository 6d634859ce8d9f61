/*
 * Represents the Z41 manipulator option, with an active flag, a default flag and a French yes/no
 * label built from the base ID. OptionNumber maps the supported machine types to one number and
 * throws for the rest. Applying the option to a matching machine that has a bar, while the option
 * is off, points the CNC model's AxisF at the Z41 axis.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
	public class Z41ManipulatorOption : MachineOption
	{
		private bool m_IsActive;

		private bool m_IsActiveByDefault;

		public override bool IsActive
		{
			get
			{
				return m_IsActive;
			}
			set
			{
				m_IsActive = value;
				OnPropertyChanged();
			}
		}

		public override bool IsActiveByDefault
		{
			get
			{
				return m_IsActiveByDefault;
			}
			set
			{
				m_IsActiveByDefault = value;
			}
		}

		public override string OptionText
		{
			get
			{
				// With ID 12 and IsActive false, this reads "(12) - Manipulateur - Non".
				return string.Format("({0}) - Manipulateur - {1}", base.ID, (!IsActive) ? "Non" : "Oui");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Z41ManipulatorOption()
		{
			// The option starts active only when the base ID is already nonzero here; the default
			// flag copies that result.
			IsActive = (base.ID != 0);
			IsActiveByDefault = IsActive;
		}

		public Z41ManipulatorOption(bool _IsActive)
		{
			// Only IsActive is set, so IsActiveByDefault keeps its default of false.
			IsActive = _IsActive;
		}

		public override int OptionNumber(EnumMachineType _MachineType)
		{
			// Every listed type gets the same number, so callers must handle the exception for any
			// other type.
			switch (_MachineType)
			{
			case EnumMachineType.N20_1L6B_1:
			case EnumMachineType.S32_1P_1:
			case EnumMachineType.S26_1P_1:
			case EnumMachineType.S16:
			case EnumMachineType.S26_2A_2:
			case EnumMachineType.S26_2A_4:
			case EnumMachineType.S16_R:
			case EnumMachineType.DEV:
				return 3094;
			default:
				throw new MachineOptionNotSupportedByMachineTypeException(_MachineType);
			}
		}

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
		{
			// Nothing changes unless the given subtype equals the machine's own subtype and the
			// machine has a bar.
			if (_EnumMachineSubtype == _Machine.MachineSubtype && _Machine.HasBar)
			{
				if (!IsActive)
				{
					// AxisF becomes the first axis whose name contains Z41, or null if none does;
					// an active option leaves AxisF untouched.
					_Machine.CncMachine.AxisF = _Machine.CncMachine.Axis.FirstOrDefault((Axis e) => e.Name.Contains("Z41"));
				}
			}
		}
	}
}
