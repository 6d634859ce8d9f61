/*
 * Models the spindle-orientation-always-active machine option. Every constant it uses, from its
 * default state to its option number, is fetched through EmbeddedBlob or EmbeddedStrings.
 * Constructing it without arguments loads the stored default into both IsActiveByDefault and
 * IsActive, and the Boolean overload only sets IsActive. Callers pass a machine type to get the NC
 * value for the active or inactive state and the option number. Apply does nothing, and changes to
 * IsActive reach PropertyChanged handlers.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using DelegateBinding;
using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
	public class SpindleOrientationAlwaysActiveOption : NCMachineOptionAbstract
	{
		// Constructors

		public SpindleOrientationAlwaysActiveOption()
		{
			// This must come before IsActive reads the default, and any nonzero integer is treated
			// as true.
			this.IsActiveByDefault = (EmbeddedBlob.ReadInt32(3616) != 0);
			// The PropertyChanged raised by this setter has no subscribers yet, so it has no
			// effect during construction.
			this.IsActive = this.IsActiveByDefault;
			this.FieldName = EmbeddedStrings.ReadString(25216);
			// The three integers become hours, minutes and seconds in TimeSpan's three-argument
			// constructor.
			this.PoolingInterval = new TimeSpan(EmbeddedBlob.ReadInt32(3620), EmbeddedBlob.ReadInt32(3624), EmbeddedBlob.ReadInt32(3628));
		}

		/// <summary>
		/// IsActiveByDefault keeps its false default because only IsActive is assigned.
		/// </summary>
		public SpindleOrientationAlwaysActiveOption(Boolean _IsActive)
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
				// The name handed to OnPropertyChanged is read from EmbeddedStrings, and the event
				// fires even when the same value is set again.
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
			// The four named types return entry 3560, and every other machine type returns entry
			// 3564.
			switch (_MachineType)
			{
				case EnumMachineType.eByFour:
				case EnumMachineType.eTandem:
				case EnumMachineType.eByTwin:
				case EnumMachineType.eSingleSpindle:
					return EmbeddedBlob.ReadInt32(3560);
				default:
					break;
			}
			return EmbeddedBlob.ReadInt32(3564);
		}

		public override Int32 NCValueIfInactive(EnumMachineType _MachineType)
		{
			// Listed and unlisted types both read entry 3584, so the result is the same for every
			// machine type.
			switch (_MachineType)
			{
				case EnumMachineType.eByFour:
				case EnumMachineType.eTandem:
				case EnumMachineType.eByTwin:
					return EmbeddedBlob.ReadInt32(3584);
				default:
					break;
			}
			return EmbeddedBlob.ReadInt32(3584);
		}

		public override String OptionText
		{
			get 
			{
				// TranslateBinaryValue receives a flag from the blob, not the option's current
				// state.
				return EmbeddedStrings.ReadString(25135).TranslateBinaryValue(EmbeddedBlob.ReadInt32(3588) != 0);
			}
		}

		public override Int32 OptionNumber(EnumMachineType _MachineType)
		{
			// The four listed types map to entry 3608, and all others map to entry 3612.
			switch (_MachineType)
			{
				case EnumMachineType.eTandem:
				case EnumMachineType.eByFour:
				case EnumMachineType.eByTwin:
				case EnumMachineType.eSingleSpindle:
					return EmbeddedBlob.ReadInt32(3608);
				default:
					break;
			}

			return EmbeddedBlob.ReadInt32(3612);
		}

		#region "Implementation of INotifyPropertyChanged interface"

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			// The null check skips raising the event when no handler is attached, which would
			// otherwise throw NullReferenceException.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion
	}
}
