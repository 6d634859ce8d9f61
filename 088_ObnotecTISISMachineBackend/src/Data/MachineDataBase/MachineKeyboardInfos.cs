/*
 * Tracks the LED state and press state of sixteen machine keyboard buttons and reports both
 * through property change notifications. LED state comes from three pooled byte arrays: fixed,
 * quick flash and slow flash. Each button owns one bit at a fixed byte index, and any change
 * reported by those arrays recomputes every button status in a fixed priority order. Press state
 * goes the other way: each Pressed setter sets or clears that button's bit in a separate byte
 * array of software touches, so pressing does not by itself change the LED statuses. The
 * constructor must install the three pooled arrays before the first status computation, because
 * that computation reads all of them.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.CustomButtons;
using TISIS.MachineBackend.Common;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.MachineBackend.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
	/// <summary>
	/// A listener on PropertyChanged gets one notification for each status that actually changes
	/// after a recompute, and one for every Pressed assignment.
	/// </summary>
	public class MachineKeyboardInfos : INotifyPropertyChanged
	{
		/// <summary>
		/// Cached LED state per button, recomputed by UpdateButtonStatuses from the three pooled
		/// arrays; each Status setter compares before notifying, so a recompute that changes
		/// nothing stays silent.
		/// </summary>
		private EnumMachineButtonStatus safetyTestStatus;
		private EnumMachineButtonStatus spindleOverrideDecStatus;
		private EnumMachineButtonStatus spindleOverrideIncStatus;
		private EnumMachineButtonStatus ackMessageStatus;
		private EnumMachineButtonStatus withMaterialStatus;
		private EnumMachineButtonStatus lightStatus;
		private EnumMachineButtonStatus biManualStatus;
		private EnumMachineButtonStatus coolantStatus;
		private EnumMachineButtonStatus turretMinStatus;
		private EnumMachineButtonStatus turretPlusStatus;
		private EnumMachineButtonStatus handleActivationStatus;
		private EnumMachineButtonStatus reservedFunctionF2Status;
		private EnumMachineButtonStatus reservedFunctionF3Status;
		private EnumMachineButtonStatus barrelIndexingStatus;
		private EnumMachineButtonStatus colletOpen1BStatus;
		private EnumMachineButtonStatus colletOpen4BStatus;
		/// <summary>
		/// Last value passed to each Pressed setter; it only serves as the getter's return value,
		/// while the effect on the machine side is the bit written into SoftwareMachineTouches.
		/// </summary>
		private bool safetyTestPressed;
		private bool spindleOverrideIncPressed;
		private bool spindleOverrideDecPressed;
		private bool ackMessagePressed;
		private bool withMaterialPressed;
		private bool lightPressed;
		private bool biManualPressed;
		private bool coolantPressed;
		private bool turretMinPressed;
		private bool turretPlusPressed;
		private bool handleActivationPressed;
		private bool reservedFunctionF2Pressed;
		private bool reservedFunctionF3Pressed;
		private bool barrelIndexingPressed;
		private bool colletOpen1BPressed;
		private bool colletOpen4BPressed;
		/// <summary>
		/// Byte array of software button presses written by SetButtonStatus; this class does not
		/// subscribe to it, so writing it triggers no status recompute here.
		/// </summary>
		private MultipleValueData<byte> softwareMachineTouches;
		/// <summary>
		/// A bit set here means the button's LED is lit steadily; this array wins over both flash
		/// arrays when the same bit is set in more than one.
		/// </summary>
		private PooledMultipleValueData<byte> softwareMachineTouchesChecked;
		/// <summary>
		/// Created in the constructor and exposed for binding; nothing in this class reads its
		/// value.
		/// </summary>
		private SingleValueData<bool> keyboardExtended;
		/// <summary>
		/// Quick flash bits, checked second, after the fixed array.
		/// </summary>
		private PooledMultipleValueData<byte> softwareTouchesQuickFlash;
		/// <summary>
		/// Slow flash bits, checked last before the status falls back to off.
		/// </summary>
		private PooledMultipleValueData<byte> softwareTouchesSlowFlash;
		/// <summary>
		/// Wrappers built from the CustomButton list given to the constructor; stays null when that
		/// list is null.
		/// </summary>
		private List<CustomButtonData> customButtonsData;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Raises PropertyChanged only when the new value differs, the same pattern every Status
		/// property below follows.
		/// </summary>
		public EnumMachineButtonStatus SafetyTestStatus
		{
			get
			{
				return safetyTestStatus;
			}
			set
			{
				if (value != safetyTestStatus)
				{
					safetyTestStatus = value;
					OnPropertyChanged("SafetyTestStatus");
				}
			}
		}

		public EnumMachineButtonStatus SpindleOverrideDecStatus
		{
			get
			{
				return spindleOverrideDecStatus;
			}
			set
			{
				if (value != spindleOverrideDecStatus)
				{
					spindleOverrideDecStatus = value;
					OnPropertyChanged("SpindleOverrideDecStatus");
				}
			}
		}

		public EnumMachineButtonStatus SpindleOverrideIncStatus
		{
			get
			{
				return spindleOverrideIncStatus;
			}
			set
			{
				if (value != spindleOverrideIncStatus)
				{
					spindleOverrideIncStatus = value;
					OnPropertyChanged("SpindleOverrideIncStatus");
				}
			}
		}

		public EnumMachineButtonStatus AckMessageStatus
		{
			get
			{
				return ackMessageStatus;
			}
			set
			{
				if (value != ackMessageStatus)
				{
					ackMessageStatus = value;
					OnPropertyChanged("AckMessageStatus");
				}
			}
		}

		public EnumMachineButtonStatus WithMaterialStatus
		{
			get
			{
				return withMaterialStatus;
			}
			set
			{
				if (value != withMaterialStatus)
				{
					withMaterialStatus = value;
					OnPropertyChanged("WithMaterialStatus");
				}
			}
		}

		public EnumMachineButtonStatus LightStatus
		{
			get
			{
				return lightStatus;
			}
			set
			{
				if (value != lightStatus)
				{
					lightStatus = value;
					OnPropertyChanged("LightStatus");
				}
			}
		}

		public EnumMachineButtonStatus BiManualStatus
		{
			get
			{
				return biManualStatus;
			}
			set
			{
				if (value != biManualStatus)
				{
					biManualStatus = value;
					OnPropertyChanged("BiManualStatus");
				}
			}
		}

		public EnumMachineButtonStatus CoolantStatus
		{
			get
			{
				return coolantStatus;
			}
			set
			{
				if (value != coolantStatus)
				{
					coolantStatus = value;
					OnPropertyChanged("CoolantStatus");
				}
			}
		}

		public EnumMachineButtonStatus TurretMinStatus
		{
			get
			{
				return turretMinStatus;
			}
			set
			{
				if (value != turretMinStatus)
				{
					turretMinStatus = value;
					OnPropertyChanged("TurretMinStatus");
				}
			}
		}

		public EnumMachineButtonStatus TurretPlusStatus
		{
			get
			{
				return turretPlusStatus;
			}
			set
			{
				if (value != turretPlusStatus)
				{
					turretPlusStatus = value;
					OnPropertyChanged("TurretPlusStatus");
				}
			}
		}

		public EnumMachineButtonStatus HandleActivationStatus
		{
			get
			{
				return handleActivationStatus;
			}
			set
			{
				if (value != handleActivationStatus)
				{
					handleActivationStatus = value;
					OnPropertyChanged("HandleActivationStatus");
				}
			}
		}

		public EnumMachineButtonStatus ReservedFunctionF2Status
		{
			get
			{
				return reservedFunctionF2Status;
			}
			set
			{
				if (value != reservedFunctionF2Status)
				{
					reservedFunctionF2Status = value;
					OnPropertyChanged("ReservedFunctionF2Status");
				}
			}
		}

		public EnumMachineButtonStatus ReservedFunctionF3Status
		{
			get
			{
				return reservedFunctionF3Status;
			}
			set
			{
				if (value != reservedFunctionF3Status)
				{
					reservedFunctionF3Status = value;
					OnPropertyChanged("ReservedFunctionF3Status");
				}
			}
		}

		public EnumMachineButtonStatus BarrelIndexingStatus
		{
			get
			{
				return barrelIndexingStatus;
			}
			set
			{
				if (value != barrelIndexingStatus)
				{
					barrelIndexingStatus = value;
					OnPropertyChanged("BarrelIndexingStatus");
				}
			}
		}

		public EnumMachineButtonStatus ColletOpen1BStatus
		{
			get
			{
				return colletOpen1BStatus;
			}
			set
			{
				if (value != colletOpen1BStatus)
				{
					colletOpen1BStatus = value;
					OnPropertyChanged("ColletOpen1BStatus");
				}
			}
		}

		public EnumMachineButtonStatus ColletOpen4BStatus
		{
			get
			{
				return colletOpen4BStatus;
			}
			set
			{
				if (value != colletOpen4BStatus)
				{
					colletOpen4BStatus = value;
					OnPropertyChanged("ColletOpen4BStatus");
				}
			}
		}

		/// <summary>
		/// Unlike the Status properties, every Pressed setter stores the flag, rewrites the bit and
		/// notifies even when the value is unchanged; the byte and bit positions come from the two
		/// button enums, not from the literal positions that UpdateButtonStatuses reads.
		/// </summary>
		public bool SafetyTestPressed
		{
			get
			{
				return safetyTestPressed;
			}
			set
			{
				safetyTestPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.SafetyTest, EnumMachineButtonBitNumber.SafetyTest, value);
				OnPropertyChanged("SafetyTestPressed");
			}
		}

		public bool SpindleOverrideIncPressed
		{
			get
			{
				return spindleOverrideIncPressed;
			}
			set
			{
				spindleOverrideIncPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.SpindleOverrideInc, EnumMachineButtonBitNumber.SpindleOverrideInc, value);
				OnPropertyChanged("SpindleOverrideIncPressed");
			}
		}

		public bool SpindleOverrideDecPressed
		{
			get
			{
				return spindleOverrideDecPressed;
			}
			set
			{
				spindleOverrideDecPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.SpindleOverrideDec, EnumMachineButtonBitNumber.SpindleOverrideDec, value);
				OnPropertyChanged("SpindleOverrideDecPressed");
			}
		}

		public bool AckMessagePressed
		{
			get
			{
				return ackMessagePressed;
			}
			set
			{
				ackMessagePressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.AckMessage, EnumMachineButtonBitNumber.AckMessage, value);
				OnPropertyChanged("AckMessagePressed");
			}
		}

		public bool WithMaterialPressed
		{
			get
			{
				return withMaterialPressed;
			}
			set
			{
				withMaterialPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.WithMaterial, EnumMachineButtonBitNumber.WithMaterial, value);
				OnPropertyChanged("WithMaterialPressed");
			}
		}

		public bool LightPressed
		{
			get
			{
				return lightPressed;
			}
			set
			{
				lightPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.Light, EnumMachineButtonBitNumber.Light, value);
				OnPropertyChanged("LightPressed");
			}
		}

		public bool BiManualPressed
		{
			get
			{
				return biManualPressed;
			}
			set
			{
				biManualPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.BiManual, EnumMachineButtonBitNumber.BiManual, value);
				OnPropertyChanged("BiManualPressed");
			}
		}

		public bool CoolantPressed
		{
			get
			{
				return coolantPressed;
			}
			set
			{
				coolantPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.Coolant, EnumMachineButtonBitNumber.Coolant, value);
				OnPropertyChanged("CoolantPressed");
			}
		}

		public bool TurretMinPressed
		{
			get
			{
				return turretMinPressed;
			}
			set
			{
				turretMinPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.TurretMin, EnumMachineButtonBitNumber.TurretMin, value);
				OnPropertyChanged("TurretMinPressed");
			}
		}

		public bool TurretPlusPressed
		{
			get
			{
				return turretPlusPressed;
			}
			set
			{
				turretPlusPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.TurretPlus, EnumMachineButtonBitNumber.TurretPlus, value);
				OnPropertyChanged("TurretPlusPressed");
			}
		}

		public bool HandleActivationPressed
		{
			get
			{
				return handleActivationPressed;
			}
			set
			{
				handleActivationPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.HandleActivation, EnumMachineButtonBitNumber.HandleActivation, value);
				OnPropertyChanged("HandleActivationPressed");
			}
		}

		public bool ReservedFunctionF2Pressed
		{
			get
			{
				return reservedFunctionF2Pressed;
			}
			set
			{
				reservedFunctionF2Pressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.ReservedFunctionF2, EnumMachineButtonBitNumber.ReservedFunctionF2, value);
				OnPropertyChanged("ReservedFunctionF2Pressed");
			}
		}

		public bool ReservedFunctionF3Pressed
		{
			get
			{
				return reservedFunctionF3Pressed;
			}
			set
			{
				reservedFunctionF3Pressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.ReservedFunctionF3, EnumMachineButtonBitNumber.ReservedFunctionF3, value);
				OnPropertyChanged("ReservedFunctionF3Pressed");
			}
		}

		public bool BarrelIndexingPressed
		{
			get
			{
				return barrelIndexingPressed;
			}
			set
			{
				barrelIndexingPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.BarrelIndexing, EnumMachineButtonBitNumber.BarrelIndexing, value);
				OnPropertyChanged("BarrelIndexingPressed");
			}
		}

		public bool ColletOpen1BPressed
		{
			get
			{
				return colletOpen1BPressed;
			}
			set
			{
				colletOpen1BPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.ColletOpen1B, EnumMachineButtonBitNumber.ColletOpen1B, value);
				OnPropertyChanged("ColletOpen1BPressed");
			}
		}

		public bool ColletOpen4BPressed
		{
			get
			{
				return colletOpen4BPressed;
			}
			set
			{
				colletOpen4BPressed = value;
				SetButtonStatus(EnumMachineButtonByteNumber.ColletOpen4B, EnumMachineButtonBitNumber.ColletOpen4B, value);
				OnPropertyChanged("ColletOpen4BPressed");
			}
		}

		public MultipleValueData<byte> SoftwareMachineTouches
		{
			get
			{
				return softwareMachineTouches;
			}
			// Replacing this object notifies listeners but subscribes nothing, because only the
			// three pooled arrays drive the status recompute.
			set
			{
				softwareMachineTouches = value;
				OnPropertyChanged("SoftwareMachineTouches");
			}
		}

		public PooledMultipleValueData<byte> SoftwareMachineTouchesChecked
		{
			get
			{
				return softwareMachineTouchesChecked;
			}
			set
			{
				// The old instance is unsubscribed first so a replaced array can no longer trigger
				// recomputes; assigning does not recompute by itself, so statuses keep their old
				// values until the new array reports a change.
				if (softwareMachineTouchesChecked != null)
				{
					softwareMachineTouchesChecked.PropertyChanged -= SoftwareMachineTouchesChecked_PropertyChanged;
				}
				softwareMachineTouchesChecked = value;
				softwareMachineTouchesChecked.PropertyChanged += SoftwareMachineTouchesChecked_PropertyChanged;
				OnPropertyChanged("SoftwareMachineTouchesChecked");
			}
		}

		public SingleValueData<bool> KeyboardExtended
		{
			get
			{
				return keyboardExtended;
			}
			set
			{
				keyboardExtended = value;
				OnPropertyChanged("KeyboardExtended");
			}
		}

		public PooledMultipleValueData<byte> SoftwareTouchesQuickFlash
		{
			get
			{
				return softwareTouchesQuickFlash;
			}
			set
			{
				if (softwareTouchesQuickFlash != null)
				{
					// Uses the same handler as the fixed array, so a change in any of the three
					// pooled arrays recomputes all sixteen statuses.
					softwareTouchesQuickFlash.PropertyChanged -= SoftwareMachineTouchesChecked_PropertyChanged;
				}
				softwareTouchesQuickFlash = value;
				softwareTouchesQuickFlash.PropertyChanged += SoftwareMachineTouchesChecked_PropertyChanged;
				OnPropertyChanged("SoftwareTouchesQuickFlash");
			}
		}

		public PooledMultipleValueData<byte> SoftwareTouchesSlowFlash
		{
			get
			{
				return softwareTouchesSlowFlash;
			}
			set
			{
				if (softwareTouchesSlowFlash != null)
				{
					// Same unsubscribe-then-subscribe order as the other pooled arrays, with the
					// same shared handler.
					softwareTouchesSlowFlash.PropertyChanged -= SoftwareMachineTouchesChecked_PropertyChanged;
				}
				softwareTouchesSlowFlash = value;
				softwareTouchesSlowFlash.PropertyChanged += SoftwareMachineTouchesChecked_PropertyChanged;
				OnPropertyChanged("SoftwareTouchesSlowFlash");
			}
		}

		public List<CustomButtonData> CustomButtonsData
		{
			get
			{
				return customButtonsData;
			}
			set
			{
				// Assigning this list raises no PropertyChanged, unlike the other properties.
				customButtonsData = value;
			}
		}

		public MachineKeyboardInfos(List<CustomButton> _CustomButtons)
		{
			// Goes through the setters rather than the fields so the three pooled arrays get their
			// PropertyChanged handlers at creation; each data object is named after its property
			// and built with MachineConstants.GetAlways.
			SoftwareMachineTouchesChecked = new PooledMultipleValueData<byte>("SoftwareMachineTouchesChecked", MachineConstants.GetAlways);
			SoftwareTouchesQuickFlash = new PooledMultipleValueData<byte>("SoftwareTouchesQuickFlash", MachineConstants.GetAlways);
			SoftwareTouchesSlowFlash = new PooledMultipleValueData<byte>("SoftwareTouchesSlowFlash", MachineConstants.GetAlways);
			SoftwareMachineTouches = new MultipleValueData<byte>("SoftwareMachineTouches", MachineConstants.GetAlways);
			KeyboardExtended = new SingleValueData<bool>("KeyboardExtended", MachineConstants.GetAlways);
			// With a null list CustomButtonsData stays null, while an empty list gives an empty
			// one; buttons are wrapped in list order.
			if (_CustomButtons != null)
			{
				CustomButtonsData = new List<CustomButtonData>();
				foreach (CustomButton _CustomButton in _CustomButtons)
				{
					CustomButtonsData.Add(new CustomButtonData(_CustomButton));
				}
			}
			// Gives the statuses their first values; it must come after the three pooled arrays
			// are assigned, since GetStatus reads each of them.
			UpdateButtonStatuses();
		}

		/// <summary>
		/// Ignores which property changed and which array sent it; any notification leads to a full
		/// recompute.
		/// </summary>
		private void SoftwareMachineTouchesChecked_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateButtonStatuses();
		}

		/// <summary>
		/// Each pair is a byte index and a single-bit mask into the pooled arrays; for example, 16
		/// is bit 4 of byte 8. Several buttons share a byte with distinct masks: byte 9 holds 2, 8,
		/// 32 and 128. The highest index read is 12, so each pooled Value must hold at least 13
		/// bytes.
		/// </summary>
		private void UpdateButtonStatuses()
		{
			SafetyTestStatus = GetStatus(8, 16);
			SpindleOverrideIncStatus = GetStatus(8, 32);
			SpindleOverrideDecStatus = GetStatus(8, 128);
			AckMessageStatus = GetStatus(9, 2);
			WithMaterialStatus = GetStatus(9, 8);
			LightStatus = GetStatus(9, 32);
			BiManualStatus = GetStatus(9, 128);
			CoolantStatus = GetStatus(10, 1);
			TurretMinStatus = GetStatus(10, 8);
			TurretPlusStatus = GetStatus(10, 32);
			HandleActivationStatus = GetStatus(10, 128);
			ReservedFunctionF2Status = GetStatus(11, 1);
			ReservedFunctionF3Status = GetStatus(11, 8);
			BarrelIndexingStatus = GetStatus(11, 32);
			ColletOpen1BStatus = GetStatus(11, 128);
			ColletOpen4BStatus = GetStatus(12, 2);
		}

		/// <summary>
		/// Priority example for byte 9, mask 8: a fixed byte of 0x0A gives 0x0A &amp; 8 = 8, so the
		/// result is LedFix even if the flash arrays also have the bit. A fixed byte of 0x02 with
		/// quick byte 0x08 gives LedQuickFlash. With the bit clear in all three, the result is
		/// LedOff.
		/// </summary>
		private EnumMachineButtonStatus GetStatus(int _MachineTouchByte, int _MachineTouchBit)
		{
			if ((SoftwareMachineTouchesChecked.Value[_MachineTouchByte] & _MachineTouchBit) != 0)
			{
				return EnumMachineButtonStatus.LedFix;
			}
			if ((SoftwareTouchesQuickFlash.Value[_MachineTouchByte] & _MachineTouchBit) != 0)
			{
				return EnumMachineButtonStatus.LedQuickFlash;
			}
			if ((SoftwareTouchesSlowFlash.Value[_MachineTouchByte] & _MachineTouchBit) != 0)
			{
				return EnumMachineButtonStatus.LedSlowFlash;
			}
			return EnumMachineButtonStatus.LedOff;
		}

		/// <summary>
		/// Reads the Value array, changes one bit at the enum-given index, and writes the array
		/// back. Example: a byte of 0x02 with mask 8 set becomes 0x0A, and clearing mask 2 from
		/// 0x0A yields 0x08; other bits in the byte are kept.
		/// </summary>
		public void SetButtonStatus(EnumMachineButtonByteNumber _ButtonByteNumber, EnumMachineButtonBitNumber _ButtonBitNumber, bool _Value)
		{
			byte[] value = SoftwareMachineTouches.Value;
			if (_Value)
			{
				// OR turns on only the mask bits, and the int result is cast back to byte.
				value[(int)_ButtonByteNumber] = (byte)(value[(int)_ButtonByteNumber] | (int)_ButtonBitNumber);
			}
			else
			{
				// The complement of the mask has every other bit on, so AND clears only the mask
				// bits before the cast back to byte.
				value[(int)_ButtonByteNumber] = (byte)(value[(int)_ButtonByteNumber] & ~(int)_ButtonBitNumber);
			}
			// Writes the modified array back through the Value property, so the change reaches
			// SoftwareMachineTouches whether or not the getter returned a copy.
			SoftwareMachineTouches.Value = value;
		}

		/// <summary>
		/// Every caller here passes the property name explicitly; the CallerMemberName default only
		/// applies to a call made without an argument. With no subscribers, nothing is raised.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}
	}
}
