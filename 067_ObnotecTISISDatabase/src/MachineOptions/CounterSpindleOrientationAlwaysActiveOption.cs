/*
 * Defines one NC machine option whose default state, field name, polling interval, NC values,
 * option number and display text all come from EmbeddedBlob and EmbeddedStrings reads rather than
 * literals. The parameterless constructor loads the stored default and copies it into IsActive,
 * while the Boolean constructor sets only IsActive. Callers choose between NCValueIfActive and
 * NCValueIfInactive, and ask OptionNumber for the option number, each keyed by machine type. Apply
 * leaves the machine untouched, and setting IsActive notifies PropertyChanged listeners.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DelegateBinding;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
	public class CounterSpindleOrientationAlwaysActiveOption : NCMachineOptionAbstract
	{
		// Constructors

		public CounterSpindleOrientationAlwaysActiveOption()
		{
			// IsActiveByDefault must be assigned before the next line copies it, and any nonzero
			// stored integer counts as true.
			this.IsActiveByDefault = (EmbeddedBlob.ReadInt32(3704) != 0);
			// This setter raises PropertyChanged, but no handler can be attached during
			// construction, so nothing fires here.
			this.IsActive = this.IsActiveByDefault;
			this.FieldName = EmbeddedStrings.ReadString(25384);
			// TimeSpan(int, int, int) reads its arguments as hours, minutes and seconds.
			this.PoolingInterval = new TimeSpan(EmbeddedBlob.ReadInt32(3708), EmbeddedBlob.ReadInt32(3712), EmbeddedBlob.ReadInt32(3716));
		}

		/// <summary>
		/// mIsActiveByDefault stays at its default false, and nothing is read from the embedded
		/// data.
		/// </summary>
		public CounterSpindleOrientationAlwaysActiveOption(Boolean _IsActive)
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
				// An explicit name from EmbeddedStrings is passed, so the CallerMemberName default
				// is not used, and the event fires on every assignment, even when the value does
				// not change.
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
			// eByFour, eTandem, eByTwin and eSingleSpindle share the entry at 3648, and any other
			// machine type gets the entry at 3652.
			switch (_MachineType)
			{
				case EnumMachineType.eByFour:
				case EnumMachineType.eTandem:
				case EnumMachineType.eByTwin:
				case EnumMachineType.eSingleSpindle:
					return EmbeddedBlob.ReadInt32(3648);
				default:
					break;
			}
			return EmbeddedBlob.ReadInt32(3652);
		}

		public override Int32 NCValueIfInactive(EnumMachineType _MachineType)
		{
			// Both paths read entry 3672, so every machine type gets the same value.
			switch (_MachineType)
			{
				case EnumMachineType.eByFour:
				case EnumMachineType.eTandem:
				case EnumMachineType.eByTwin:
					return EmbeddedBlob.ReadInt32(3672);
				default:
					break;
			}
			return EmbeddedBlob.ReadInt32(3672);
		}

		public override String OptionText
		{
			get 
			{
				// The flag handed to TranslateBinaryValue comes from the blob, so this text does
				// not follow the current IsActive value.
				return EmbeddedStrings.ReadString(25289).TranslateBinaryValue(EmbeddedBlob.ReadInt32(3676) != 0);
			}
		}

		public override Int32 OptionNumber(EnumMachineType _MachineType)
		{
			// The four listed machine types share entry 3696, and every other type gets entry
			// 3700.
			switch (_MachineType)
			{
				case EnumMachineType.eTandem:
				case EnumMachineType.eByFour:
				case EnumMachineType.eByTwin:
				case EnumMachineType.eSingleSpindle:
					return EmbeddedBlob.ReadInt32(3696);
				default:
					break;
			}

			return EmbeddedBlob.ReadInt32(3700);
		}

		#region "Implementation of INotifyPropertyChanged interface"

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// Raising the event with no subscribers would throw NullReferenceException, so the
			// invoke is skipped when none are attached.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion
	}
}
