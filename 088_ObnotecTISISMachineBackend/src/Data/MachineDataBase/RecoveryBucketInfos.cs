/*
 * Exposes one machine's recovery-bucket settings as bindable properties, most of them backed by
 * SingleValueData or PooledSingleValueData objects created from a named value key and
 * MachineConstants.GetAlways. The constructor reads the CNC bucket count, derives BucketsNumber
 * from it, copies the selectable layouts from the static machine information and builds
 * BucketsList. SelectedEnum is derived from the Idd flag and BucketsNumber, and writing it
 * rewrites both and rebuilds BucketsList. BucketsNumber and CncBucketsNumber hold one value, kept
 * one apart. Every setter reports its change through PropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase {
	public class RecoveryBucketInfos : INotifyPropertyChanged {

		#region ReadOnlyProperties

		/// <summary>
		/// Assigned once in the constructor and never replaced.
		/// </summary>
		public readonly Machine Machine;

		/// <summary>
		/// Filled in the constructor from the static machine information's RecoveryBucketsList, in
		/// that list's order.
		/// </summary>
		private ObservableCollection<EnumSelectedRecoveryBuckets> m_SelectedList;

		private SingleValueData<bool> m_IddSelected;

		/// <summary>
		/// Backing store for BucketsNumber; its setter keeps it one above CncBucketsNumber.Value.
		/// </summary>
		private int m_BucketNumbers;

		private SingleValueData<byte> m_CncBucketsNumber;

		private PooledSingleValueData<bool> m_RecoveryBucketRotationCommand;

		private bool m_RotationCommand;

		private SingleValueData<bool> m_StopAtEndOfProduction;

		private SingleValueData<bool> m_RotationAfterEachPart;

		private SingleValueData<short> m_WaitTimeBeforeRotation;

		private PooledSingleValueData<byte> m_CurrentBucket;

		private PooledSingleValueData<int> m_Counter;

		private SingleValueData<short> m_OilSuccionTime;

		private SingleValueData<short> m_DrainOilTime;

		/// <summary>
		/// Initialised here so the constructor loop can add to it before any setter runs.
		/// </summary>
		private ObservableCollection<RecoveryBucketBucketInfos> m_BucketsList = new ObservableCollection<RecoveryBucketBucketInfos>();

		#endregion ReadOnlyProperties

		/// <summary>
		/// Defines necessary properties.
		/// </summary>
		public RecoveryBucketInfos(Machine _Machine, StaticsMachineInformations _StaticsMachineInformations) {
			this.Machine = _Machine;

			this.m_IddSelected = new SingleValueData<bool>("DriveForRecuperatorTow{Index}", MachineConstants.GetAlways);
			// Must be created before BucketsNumber is assigned below, because that setter writes
			// back into this object.
			this.m_CncBucketsNumber = new SingleValueData<byte>("NumBobinaC1", MachineConstants.GetAlways);
			// The CNC value is the count minus one: a stored 7 gives 8 buckets, and the setter
			// then writes 7 back.
			this.BucketsNumber = this.m_CncBucketsNumber.Value + 1;
			this.SelectedList = new ObservableCollection<EnumSelectedRecoveryBuckets>();
			//create the list of all possible selected recovery buckets
			foreach (EnumSelectedRecoveryBuckets button in _StaticsMachineInformations.RecoveryBucketsList) {
				this.SelectedList.Add(button);
			}
			this.m_RecoveryBucketRotationCommand = new PooledSingleValueData<bool>("RecoveryBucketRotationCommand", MachineConstants.GetAlways); ;
			this.m_StopAtEndOfProduction = new SingleValueData<bool>("FlagStopPressFieltroTow{Index}", MachineConstants.GetAlways);
			this.m_RotationAfterEachPart = new SingleValueData<bool>("FlagEachPieceRotationTow{Index}", MachineConstants.GetAlways);
			this.m_WaitTimeBeforeRotation = new SingleValueData<short>("TimeWaitRotTow{Index}", MachineConstants.GetAlways);
			this.m_CurrentBucket = new PooledSingleValueData<byte>("CurrentTowNumberTow{Index}", MachineConstants.GetAlways);
			this.m_Counter = new PooledSingleValueData<int>("CounterTow{Index}", MachineConstants.GetAlways);
			this.m_OilSuccionTime = new SingleValueData<short>("SuckingOilTimeTow{Index}", MachineConstants.GetAlways);
			this.m_DrainOilTime = new SingleValueData<short>("DrainOilTimeTow{Index}", MachineConstants.GetAlways);
			// One entry per group of four buckets, numbered by its first bucket: 8 buckets give
			// entries 1 and 5, and 12 buckets give entries 1, 5 and 9.
			for (int i = 0; i < this.BucketsNumber; i += 4) {
				RecoveryBucketBucketInfos BucketInfos = new RecoveryBucketBucketInfos((i) + 1);
				this.BucketsList.Add(BucketInfos);
			}
		}

		#region Properties

		public ObservableCollection<EnumSelectedRecoveryBuckets> SelectedList {
			get { return this.m_SelectedList; }
			set {
				this.m_SelectedList = value;
				this.OnPropertyChanged();
			}
		}

		public EnumSelectedRecoveryBuckets SelectedEnum {
			get {
				// The flag is checked before the count, so Idd and HeightPositions, which both use
				// 8 buckets, are told apart only by this flag.
				if (this.m_IddSelected.Value == true) { //they are different recovery buckets between turrets
					return EnumSelectedRecoveryBuckets.Idd;
				} else if (this.BucketsNumber == 8) {
					return EnumSelectedRecoveryBuckets.HeightPositions;
				} else if (this.BucketsNumber == 12) {
					return EnumSelectedRecoveryBuckets.TwoPositions;
				} else {
					return EnumSelectedRecoveryBuckets.None;
				}
			}
			// Each listed choice fixes both the Idd flag and the count; any other value leaves
			// both unchanged but still rebuilds the list.
			set {
				if (value == EnumSelectedRecoveryBuckets.Idd) {
					this.m_IddSelected.Value = true;
					this.BucketsNumber = 8;
				} else if (value == EnumSelectedRecoveryBuckets.HeightPositions) {
					this.m_IddSelected.Value = false;
					this.BucketsNumber = 8;
				} else if (value == EnumSelectedRecoveryBuckets.TwoPositions) {
					this.m_IddSelected.Value = false;
					this.BucketsNumber = 12;
				} else if (value == EnumSelectedRecoveryBuckets.None) {
					this.m_IddSelected.Value = false;
					// 64 buckets become 16 entries in the loop below, numbered 1, 5, up to 61.
					this.BucketsNumber = 64;
				}
				// The existing collection is cleared and refilled rather than replaced, so holders
				// of it see the change through its collection events; no BucketsList notification
				// is raised here.
				this.m_BucketsList.Clear();
				for (int i = 0; i < this.BucketsNumber; i += 4) {
					RecoveryBucketBucketInfos BucketInfos = new RecoveryBucketBucketInfos((i) + 1);
					this.BucketsList.Add(BucketInfos);
				}
				// Raises only SelectedEnum; the BucketsNumber setter above has already raised its
				// own notification.
				this.OnPropertyChanged();
			}
		}

		public SingleValueData<bool> IddSelected {
			get { return this.m_IddSelected; }
			set {
				this.m_IddSelected = value;
				this.OnPropertyChanged();
			}
		}

		public SingleValueData<byte> CncBucketsNumber {
			get { return this.m_CncBucketsNumber; }
			set {
				this.m_CncBucketsNumber = value;
				this.OnPropertyChanged();
			}
		}

		public PooledSingleValueData<bool> RecoveryBucketRotationCommand {
			get { return this.m_RecoveryBucketRotationCommand; }
			set {
				this.m_RecoveryBucketRotationCommand = value;
				this.OnPropertyChanged();
			}
		}

		public bool RotationCommand {
			get { return this.m_RotationCommand; }
			set {
				// Only the local flag keeps the assigned value; the machine command is given true
				// whichever value is assigned.
				this.m_RotationCommand = value ? true : false;
				this.m_RecoveryBucketRotationCommand.SetValue(true);
				this.OnPropertyChanged();
			}
		}

		public SingleValueData<bool> StopAtEndOfProduction {
			get { return this.m_StopAtEndOfProduction; }
			set {
				this.m_StopAtEndOfProduction = value;
				this.OnPropertyChanged();
			}
		}

		public SingleValueData<bool> RotationAfterEachPart {
			get { return this.m_RotationAfterEachPart; }
			set {
				this.m_RotationAfterEachPart = value;
				this.OnPropertyChanged();
			}
		}

		public SingleValueData<short> WaitTimeBeforeRotation {
			get { return this.m_WaitTimeBeforeRotation; }
			set {
				this.m_WaitTimeBeforeRotation = value;
				this.OnPropertyChanged();
			}
		}

		public PooledSingleValueData<byte> CurrentBucket {
			get { return this.m_CurrentBucket; }
			set {
				this.m_CurrentBucket = value;
				this.OnPropertyChanged();
			}
		}

		public PooledSingleValueData<int> Counter {
			get { return this.m_Counter; }
			set {
				this.m_Counter = value;
				this.OnPropertyChanged();
			}
		}

		public SingleValueData<short> OilSuccionTime {
			get { return this.m_OilSuccionTime; }
			set {
				this.m_OilSuccionTime = value;
				this.OnPropertyChanged();
			}
		}

		public SingleValueData<short> DrainOilTime {
			get { return this.m_DrainOilTime; }
			set {
				this.m_DrainOilTime = value;
				this.OnPropertyChanged();
			}
		}

		public ObservableCollection<RecoveryBucketBucketInfos> BucketsList {
			get {
				return this.m_BucketsList;
			}
			set {
				this.m_BucketsList = value;
				this.OnPropertyChanged();
			}
		}

		public int BucketsNumber {
			get {
				return this.m_BucketNumbers;
			}
			set {
				this.m_BucketNumbers = value;
				// The byte cast runs unchecked by default, so 8 stores 7 and 64 stores 63, while 0
				// would store 255.
				this.m_CncBucketsNumber.Value = ((byte)(value - 1));
				this.OnPropertyChanged();
			}
		}

		#endregion Properties

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the name of the property whose setter calls this.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) {
			// Reading the event into a local first means a handler removed after the null check
			// cannot leave a null delegate to call.
			PropertyChangedEventHandler Handler = this.PropertyChanged;
			if (Handler != null) {
				Handler(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}

		#endregion INotifyPropertyChanged Members
	}
}
