/*
 * Holds the multiple-programs machine option. Its stored default, field name, polling interval, NC
 * values, option number and display text are read by key from EmbeddedBlob and EmbeddedStrings.
 * The parameterless constructor applies the stored default to IsActive, while the Boolean overload
 * sets IsActive directly. The NC value and option number getters take a machine type, Apply
 * changes nothing, and every assignment to IsActive raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DelegateBinding;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
	public class MultipleProgramsOption : NCMachineOptionAbstract
	{
		// Constructors

		public MultipleProgramsOption()
		{
			// The default has to exist before IsActive copies it on the next line, and a nonzero
			// stored integer means true.
			this.IsActiveByDefault = (EmbeddedBlob.ReadInt32(3528) != 0);
			this.IsActive = this.IsActiveByDefault;
			this.FieldName = EmbeddedStrings.ReadString(25090);
			// The three blob entries become the hours, minutes and seconds of the polling
			// interval.
			this.PoolingInterval = new TimeSpan(EmbeddedBlob.ReadInt32(3532), EmbeddedBlob.ReadInt32(3536), EmbeddedBlob.ReadInt32(3540));
		}

		/// <summary>
		/// Only IsActive is set here, so IsActiveByDefault keeps the bool default of false.
		/// </summary>
		public MultipleProgramsOption(Boolean _IsActive)
		{
			this.IsActive = _IsActive;
		}

		// Interface

		public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
		{
			// Do nothing
		}

		// Properties

		private Boolean mIsActive;
		public override Boolean IsActive
		{
			get
			{
				return mIsActive;
			}
			set
			{
				mIsActive = value;
				// The property name comes from EmbeddedStrings instead of CallerMemberName, and no
				// equality check guards the notification.
				this.OnPropertyChanged(EmbeddedStrings.ReadString(23170));
			}
		}

		private Boolean mIsActiveByDefault;
		public override Boolean IsActiveByDefault
		{
			get
			{
				return mIsActiveByDefault;
			}
			set
			{
				mIsActiveByDefault = value;
			}
		}

		private Int32 mOptionNumber;
		public override Int32 NCValueIfActive(EnumMachineType _MachineType)
		{
			// Every case only breaks, so each machine type reaches the same return of entry 3476.
			switch (_MachineType)
			{
				case EnumMachineType.eByFour:
				case EnumMachineType.eTandem:
				case EnumMachineType.eByTwin:
					break;
				default:
					break;
			}
			return EmbeddedBlob.ReadInt32(3476);
		}

		public override Int32 NCValueIfInactive(EnumMachineType _MachineType)
		{
			// As with the active value, each case breaks and all machine types return entry 3496.
			switch (_MachineType)
			{
				case EnumMachineType.eByFour:
				case EnumMachineType.eTandem:
				case EnumMachineType.eByTwin:
					break;
				default:
					break;
			}
			return EmbeddedBlob.ReadInt32(3496);
		}

		public override String OptionText
		{
			get 
			{
				// The text depends on a stored flag, not on IsActive.
				return EmbeddedStrings.ReadString(25037).TranslateBinaryValue(EmbeddedBlob.ReadInt32(3500) != 0);
			}
		}

		public override Int32 OptionNumber(EnumMachineType _MachineType)
		{
			// eTandem, eByFour, eByTwin and eSingleSpindle return entry 3520, and any other type
			// returns entry 3524.
			switch (_MachineType)
			{
				case EnumMachineType.eTandem:
				case EnumMachineType.eByFour:
				case EnumMachineType.eByTwin:
				case EnumMachineType.eSingleSpindle:
					return EmbeddedBlob.ReadInt32(3520);
				default:
					break;
			}

			return EmbeddedBlob.ReadInt32(3524);
		}

		#region "Implementation of INotifyPropertyChanged interface"

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Without this check, raising the event with no handlers would throw
			// NullReferenceException.
			if (PropertyChanged != null) 
				PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion
	}
}
