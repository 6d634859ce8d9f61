/*
 * Represents one machine option whose on/off state is observable through PropertyChanged and whose
 * OptionNumber depends on the machine type. Apply can only switch a spindle off: when the option
 * is inactive on a matching machine, it disables the spindle named T09X.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions.Options
{
	public class S11SpindleOption : MachineOption
	{
		private Boolean _IsActive;

		private bool _IsActiveByDefault;

		public S11SpindleOption()
		{
			// When IsLanrerix is set the option starts inactive; otherwise it starts active.
			IsActive = ((!Settings.Default.IsLanrerix) ? true : false);
			IsActiveByDefault = Option_IsActiveByDefault;
		}

		/// <summary>
		/// This constructor sets both the active flag and the default flag from the given value.
		/// </summary>
		public S11SpindleOption(bool _IsActive)
		{
			IsActive = _IsActive;
			IsActiveByDefault = _IsActive;
		}

		public override bool IsActive
		{
			get
			{
				return _IsActive;
			}
			set
			{
				_IsActive = value;
				OnPropertyChanged("IsActive");
			}
		}

		public override bool IsActiveByDefault
		{
			get
			{
				return _IsActiveByDefault;
			}
			set
			{
				_IsActiveByDefault = value;
				OnPropertyChanged("IsActiveByDefault");
			}
		}

		public override string OptionText
		{
			get
			{
				return MachineOptionTranslator.GetS11SpindleTranslations(Option_NameLabel, Settings.Default.IsLanrerix);
			}
		}

		public override int OptionNumber(EnumMachineType _MachineType)
		{
			// Subtracting 1 and casting to uint lets underlying enum values 1, 2 and 3 pass, while
			// values below 1 wrap to large numbers and fail; those three plus D162 and SAS16 get
			// 40.
			if ((uint)(_MachineType - 1) <= 2u || _MachineType == EnumMachineType.D162 || _MachineType == EnumMachineType.SAS16)
			{
				return 40;
			}
			return 47;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null invocation.
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
		{
			// Both a matching subtype and machine type L50L are required; otherwise the machine is
			// left untouched.
			if (_EnumMachineSubtype != _Machine.MachineSubtype || _Machine.MachineType != EnumMachineType.L50L)
			{
				return;
			}
			if (!IsActive)
			{
				Spindle spindle = _Machine.Spindles.FirstOrDefault((Spindle x) => x.SpindleName == "T09X");
				if (spindle != null)
				{
					spindle.IsActive = false;
				}
			}
		}
	}
}
