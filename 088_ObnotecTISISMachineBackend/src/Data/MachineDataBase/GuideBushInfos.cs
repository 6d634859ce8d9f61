using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Handling all the pmc adress and data of the selected guide bush.
    /// </summary>
    public partial class GuideBushInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// This factor converts between the integer step values of the registers and the double
        /// headstock limits. Step values are divided by it, and limits are multiplied by it.
        /// </summary>
        private double mConvertTicksToSteps;
        private SingleValueData<bool> mClampChange;
        private SingleValueData<int> mClampChangeLimitPlus;
        private SingleValueData<int> mClampChangeLimitPlusMemory;
        private SingleValueData<int> mSelectedGuideBushPmc1;
        private SingleValueData<int> mSelectedGuideBushPmcDcs;
        private SingleValueData<int> mGuideBushChangeLimitMinus;
        private SingleValueData<int> mGuideBushChangeReference;
        private SingleValueData<int> mGuideBushChangeLimitPlus;
        private SingleValueData<int> mWithoutGuideBushLimitMinus;
        private SingleValueData<int> mWithoutGuideBushReference;
        private SingleValueData<int> mWithoutGuideBushLimitPlus;
        private SingleValueData<int> mFixedGuideBushLimitMinus;
        private SingleValueData<int> mFixedGuideBushReference;
        private SingleValueData<int> mFixedGuideBushLimitPlus;
        private SingleValueData<int> mTurningGuideBushLimitMinus;
        private SingleValueData<int> mTurningGuideBushReference;
        private SingleValueData<int> mTurningGuideBushLimitPlus;
        private SingleValueData<int> mDirectDriveGuideBushLimitMinus;
        private SingleValueData<int> mDirectDriveGuideBushReference;
        private SingleValueData<int> mDirectDriveGuideBushLimitPlus;
        private SingleValueData<int> mAutoAdjustGuideBushLimitMinus;
        private SingleValueData<int> mAutoAdjustGuideBushReference;
        private SingleValueData<int> mAutoAdjustGuideBushLimitPlus;
        private SingleValueData<int> mHabbegerGuideBushLimitMinus;
        private SingleValueData<int> mHabbegerGuideBushReference;
        private SingleValueData<int> mHabbegerGuideBushLimitPlus;
        private SingleValueData<double> mHeadStockMaxLimit;
        private SingleValueData<double> mHeadStockMinLimit;
        private SingleValueData<double> mHeadStockReference;
        private SingleValueData<double> mHeadStockMaxDcsLimit;
        private SingleValueData<double> mHeadStockMinDcsLimit;
        private SingleValueData<bool> mGuideBushDcsActivation;
        private SingleValueData<bool> mGuideBushControlInhibition;
        private ObservableCollection<EnumSelectedGuideBush> mSelectedGuideBushList;
        private bool mClampChangeManagement;
        private bool mGuideBushChangeManagement;
        private bool mGuideBushControlManagement;
        private PooledSingleValueData<bool> mManualAdjustGuideBush;
        private PooledSingleValueData<bool> mManualCloseGuideBush;
        private SingleValueData<int> mBiconicClampGuideBushLimitMinus;
        private SingleValueData<int> mBiconicClampGuideBushReference;
        private SingleValueData<int> mBiconicClampGuideBushLimitPlus;

        /// <summary>
        /// Prepare the guidebushInfo.
        /// </summary>
        public GuideBushInfos(CncInfos _CncInfos, StaticsMachineInformations _StaticsMachineInformations)
        {
            // The factor is computed before any register is created because every limit conversion
            // below divides by it. If it is zero, the double divisions yield Infinity, or NaN for
            // a zero register, instead of throwing.
            mConvertTicksToSteps = GetConvertTicksToSteps(_CncInfos);

            // Every register is created before the selection is applied below, because the
            // selection setter reads and writes them.
            ClampChange = new SingleValueData<bool>("%R 28265", CncInfos.ClampChangeDataSource);
            ClampChangeLimitPlus = new SingleValueData<int>("%R 28341", CncInfos.ClampChangeDataSource);
            ClampChangeLimitPlusMemory = new SingleValueData<int>("%R 28288", CncInfos.ClampChangeDataSource);
            SelectedGuideBushPmc1 = new SingleValueData<int>("%R 28433", CncInfos.ClampChangeDataSource);
            SelectedGuideBushPmcDcs = new SingleValueData<int>("%R 28476", CncInfos.ClampChangeDataSource);
            GuideBushChangeLimitMinus = new SingleValueData<int>("%R 28523", CncInfos.ClampChangeDataSource);
            GuideBushChangeReference = new SingleValueData<int>("%R 28574", CncInfos.ClampChangeDataSource);
            GuideBushChangeLimitPlus = new SingleValueData<int>("%R 28625", CncInfos.ClampChangeDataSource);
            WithoutGuideBushLimitMinus = new SingleValueData<int>("%R 28672", CncInfos.ClampChangeDataSource);
            WithoutGuideBushReference = new SingleValueData<int>("%R 28725", CncInfos.ClampChangeDataSource);
            WithoutGuideBushLimitPlus = new SingleValueData<int>("%R 28776", CncInfos.ClampChangeDataSource);
            FixedGuideBushLimitMinus = new SingleValueData<int>("%R 28827", CncInfos.ClampChangeDataSource);
            FixedGuideBushReference = new SingleValueData<int>("%R 28876", CncInfos.ClampChangeDataSource);
            FixedGuideBushLimitPlus = new SingleValueData<int>("%R 28923", CncInfos.ClampChangeDataSource);
            TurningGuideBushLimitMinus = new SingleValueData<int>("%R 28970", CncInfos.ClampChangeDataSource);
            TurningGuideBushReference = new SingleValueData<int>("%R 29023", CncInfos.ClampChangeDataSource);
            TurningGuideBushLimitPlus = new SingleValueData<int>("%R 29074", CncInfos.ClampChangeDataSource);
            DirectDriveGuideBushLimitMinus = new SingleValueData<int>("%R 29125", CncInfos.ClampChangeDataSource);
            DirectDriveGuideBushReference = new SingleValueData<int>("%R 29186", CncInfos.ClampChangeDataSource);
            DirectDriveGuideBushLimitPlus = new SingleValueData<int>("%R 29245", CncInfos.ClampChangeDataSource);
            AutoAdjustGuideBushLimitMinus = new SingleValueData<int>("%R 29304", CncInfos.ClampChangeDataSource);
            AutoAdjustGuideBushReference = new SingleValueData<int>("%R 29363", CncInfos.ClampChangeDataSource);
            AutoAdjustGuideBushLimitPlus = new SingleValueData<int>("%R 29420", CncInfos.ClampChangeDataSource);
            HabbegerGuideBushLimitMinus = new SingleValueData<int>("%R 29477", CncInfos.ClampChangeDataSource);
            HabbegerGuideBushReference = new SingleValueData<int>("%R 29532", CncInfos.ClampChangeDataSource);
            HabbegerGuideBushLimitPlus = new SingleValueData<int>("%R 29585", CncInfos.ClampChangeDataSource);
            HeadStockMaxLimit = new SingleValueData<double>("%R 29638", CncInfos.ClampChangeDataSource);
            HeadStockMinLimit = new SingleValueData<double>("%R 29673", CncInfos.ClampChangeDataSource);
            HeadStockReference = new SingleValueData<double>("%R 29708", CncInfos.ClampChangeDataSource);
            HeadStockMaxDcsLimit = new SingleValueData<double>("%R 29745", CncInfos.ClampChangeDataSource);
            HeadStockMinDcsLimit = new SingleValueData<double>("%R 29786", CncInfos.ClampChangeDataSource);
            GuideBushDcsActivation = new SingleValueData<bool>("%R 29827", CncInfos.ClampChangeDataSource);
            GuideBushControlInhibition = new SingleValueData<bool>("%R 29872", CncInfos.ClampChangeDataSource);

            // These two registers use the pooled ADG data source. All other registers use the
            // clamp change data source.
            ManualAdjustGuideBush = new PooledSingleValueData<bool>("%R 30115", CncInfos.ADGPoolDataSources);
            ManualCloseGuideBush = new PooledSingleValueData<bool>("%R 30158", CncInfos.ADGPoolDataSources);

            BiconicClampGuideBushLimitMinus = new SingleValueData<int>("%R 30199", CncInfos.ClampChangeDataSource);
            BiconicClampGuideBushReference = new SingleValueData<int>("%R 30262", CncInfos.ClampChangeDataSource);
            BiconicClampGuideBushLimitPlus = new SingleValueData<int>("%R 30323", CncInfos.ClampChangeDataSource);

            // The list is filled in the order returned from the machine information, before
            // ClampChangeManagement reads its count.
            SelectedGuideBushList = new ObservableCollection<EnumSelectedGuideBush>();
            foreach (EnumSelectedGuideBush enumSelectedGuideBush in CreateEnumSelectedGuideBushList(_StaticsMachineInformations))
            {
                SelectedGuideBushList.Add(enumSelectedGuideBush);
            }

            // Must be bevore the setting of SelectedGuideBushEnum because we have to set the variables to zero if it is not 
            // the first guide bush.
            ClampChangeManagement = (SelectedGuideBushList.Count > 1);

            // The machine must be switched on bevore this set will be executed, otherwise the exceptions will
            // be thrown here.
            SelectedGuideBushEnum = GetSelectedGuideBushEnumFromStaticsMachine(_StaticsMachineInformations);
            // This is set after the selection, so the selection setter always runs with the
            // constructor's default of false for this flag.
            GuideBushChangeManagement = GetGuideBushChangeManagementValueFromStaticsMachine(_StaticsMachineInformations);
        }

        /// <summary>
        /// In/Out> ClampChangeInProgress shows the status of the clamp chage.
        /// </summary>
        public bool ClampChangeInProgress
        {
            get
            {
                // Reads the flag straight from the register on each access, so the value can
                // change without this setter being called.
                return ClampChange.CommunicationValue;
            }
            set
            {
                // The clamp change flag is written before the limits are adjusted, in both the
                // start and the end branch.
                ClampChange.CommunicationValue = value;
                if (value)
                {
                    // Saves the current max limit as integer steps so it can be restored when the
                    // clamp change ends. For example, with a factor of 1000, 120.5 is stored as
                    // 120500. The int cast truncates, so 120.5004 also becomes 120500.
                    ClampChangeLimitPlusMemory.CommunicationValue = (int)(HeadStockMaxLimit.CommunicationValue * mConvertTicksToSteps);

                    // Set NC simulated value to the value of the actual position.
                    HeadStockMaxLimit.CommunicationValueNcSimulated = ClampChangeLimitPlus.CommunicationValue / mConvertTicksToSteps;
                }
                else
                {
                    // Ending the clamp change restores the max limit saved when it started. For
                    // example, 120500 / 1000 gives 120.5. If no change was started first, this
                    // uses whatever the memory register already holds.
                    HeadStockMaxLimit.CommunicationValueNcSimulated = ClampChangeLimitPlusMemory.CommunicationValue / mConvertTicksToSteps;
                }

                OnPropertyChanged("ClampChangeChangeManagement");
                OnPropertyChanged("ClampChangeInProgress");
            }
        }

        /// <summary>
        /// Only an readonly access to the ClampChange information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<bool> ClampChange
        {
            get
            {
                return mClampChange;
            }
            set
            {
                mClampChange = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the ClampChangeLimitPlusMemory information.
        /// </summary>
        public SingleValueData<int> ClampChangeLimitPlusMemory
        {
            get
            {
                return mClampChangeLimitPlusMemory;
            }
            set
            {
                mClampChangeLimitPlusMemory = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the ClampChangeLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> ClampChangeLimitPlus
        {
            get
            {
                return mClampChangeLimitPlus;
            }
            set
            {
                mClampChangeLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Get the information if a guide bush changes is in Progress.
        /// </summary>
        public bool GuideBushChangeInProgress
        {
            get
            {
                // The getter reads the PMC1 register, so it reflects a change started elsewhere as
                // well as one started through this setter.
                return (SelectedGuideBushEnum == EnumSelectedGuideBush.GuideBushChange);
            }
            set
            {
                // Setting the value to false does nothing. The change ends only when a new guide
                // bush is selected through SelectedGuideBushEnum.
                if (value)
                {
                    // Only the PMC1 register is written here. The DCS selection register keeps its
                    // previous value.
                    SelectedGuideBushPmc1.CommunicationValue = (int)EnumSelectedGuideBush.GuideBushChange;

                    // Set NC simulated values to the actual values.
                    HeadStockMaxLimit.CommunicationValueNcSimulated = GuideBushChangeLimitPlus.CommunicationValue / mConvertTicksToSteps;
                    HeadStockMinLimit.CommunicationValueNcSimulated = GuideBushChangeLimitMinus.CommunicationValue / mConvertTicksToSteps;
                    // The change limits applied here are the same as those the
                    // ChangeGuideBushIsActive case of SelectedGuideBushEnum applies, except that
                    // DCS activation is left unchanged.
                    HeadStockReference.CommunicationValueNcSimulated = GuideBushChangeReference.CommunicationValue / mConvertTicksToSteps;

                    // The events are raised only when a change is started.
                    OnPropertyChanged("ClampChangeChangeManagement");
                    OnPropertyChanged("GuideBushChangeInProgress");
                }
            }
        }

        /// <summary>
        /// In/Out> access to the property SelectedGuideBushEnum to get the information from pmc and in Set the information via profinet.
        /// </summary>
        public EnumSelectedGuideBush SelectedGuideBushEnum
        {
            get
            {
                // Be carefull; blocking call!!!
                return (EnumSelectedGuideBush)SelectedGuideBushPmc1.CommunicationValue;
            }
            set
            {
                // The selection is written to both the PMC1 register and the DCS register, so both
                // registers always hold the same value after this setter.
                SelectedGuideBushPmc1.CommunicationValue = (int)value;
                SelectedGuideBushPmcDcs.CommunicationValue = (int)value;
                // Each case copies the minus limit, plus limit and reference of the selected type
                // into the headstock registers, converted from steps by dividing by the factor.
                // For example, a plus limit of 250000 steps with a factor of 1000 becomes 250.0.
                switch (value)
                {
                    // This case takes the guide bush change values and leaves
                    // GuideBushDcsActivation as it is, unlike the other cases.
                    case EnumSelectedGuideBush.WithoutGuideBush:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = GuideBushChangeLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = GuideBushChangeLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = GuideBushChangeReference.CommunicationValue / mConvertTicksToSteps;

                        break;
                    case EnumSelectedGuideBush.FixedGuideBush:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = WithoutGuideBushLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = WithoutGuideBushLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = WithoutGuideBushReference.CommunicationValue / mConvertTicksToSteps;
                        // DCS activation is set to true only when the headstock max DCS limit is
                        // nonzero. A limit of exactly 0.0 turns it off.
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    case EnumSelectedGuideBush.TurningGuideBush:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = FixedGuideBushLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = FixedGuideBushLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = FixedGuideBushReference.CommunicationValue / mConvertTicksToSteps;
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    case EnumSelectedGuideBush.ConfigurableGuideBush:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = TurningGuideBushLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = TurningGuideBushLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = TurningGuideBushReference.CommunicationValue / mConvertTicksToSteps;
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    case EnumSelectedGuideBush.DirectDriveGuideBush:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = DirectDriveGuideBushLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = DirectDriveGuideBushLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = DirectDriveGuideBushReference.CommunicationValue / mConvertTicksToSteps;
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    case EnumSelectedGuideBush.AutoAdjustGuideBush:
                    // Both auto-adjust variants share the same set of limits.
                    case EnumSelectedGuideBush.DrivableAutoAdjustGuideBush:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = AutoAdjustGuideBushLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = AutoAdjustGuideBushLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = AutoAdjustGuideBushReference.CommunicationValue / mConvertTicksToSteps;
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    case EnumSelectedGuideBush.HabbegerGuideBush:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = HabbegerGuideBushLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = HabbegerGuideBushLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = HabbegerGuideBushReference.CommunicationValue / mConvertTicksToSteps;
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    case EnumSelectedGuideBush.GuideBushChange:
                        HeadStockMaxLimit.CommunicationValueNcSimulated = GuideBushChangeLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = GuideBushChangeLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = GuideBushChangeReference.CommunicationValue / mConvertTicksToSteps;
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    case EnumSelectedGuideBush.WithoutGuideBushWithBiconicClamp:
                    // BiconicSpring takes the biconic clamp limits.
                        HeadStockMaxLimit.CommunicationValueNcSimulated = BiconicClampGuideBushLimitPlus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockMinLimit.CommunicationValueNcSimulated = BiconicClampGuideBushLimitMinus.CommunicationValue / mConvertTicksToSteps;
                        HeadStockReference.CommunicationValueNcSimulated = BiconicClampGuideBushReference.CommunicationValue / mConvertTicksToSteps;
                        GuideBushDcsActivation.CommunicationValue = (HeadStockMaxDcsLimit.CommunicationValue != 0);
                        break;
                    // For any other value, both selection registers are still written and the
                    // change events are still raised, but the headstock limits keep their previous
                    // values.
                    default:
                        break;
                }

                // The events are raised after every register write, so bound views read the new
                // state.
                OnPropertyChanged("GuideBushChangeInProgress");
                OnPropertyChanged("ClampChangeChangeManagement");
            }
        }

        /// <summary>
        /// Only an readonly access to the SelectedGuideBushPmc1 information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> SelectedGuideBushPmc1
        {
            get
            {
                return mSelectedGuideBushPmc1;
            }
            set
            {
                mSelectedGuideBushPmc1 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the SelectedGuideBushPmcDcs information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> SelectedGuideBushPmcDcs
        {
            get
            {
                return mSelectedGuideBushPmcDcs;
            }
            set
            {
                mSelectedGuideBushPmcDcs = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the GuideBushChangeLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> GuideBushChangeLimitMinus
        {
            get
            {
                return mGuideBushChangeLimitMinus;
            }
            set
            {
                mGuideBushChangeLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the GuideBushChangeReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> GuideBushChangeReference
        {
            get
            {
                return mGuideBushChangeReference;
            }
            set
            {
                mGuideBushChangeReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the GuideBushChangeLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> GuideBushChangeLimitPlus
        {
            get
            {
                return mGuideBushChangeLimitPlus;
            }
            set
            {
                mGuideBushChangeLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the WithoutGuideBushLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> WithoutGuideBushLimitMinus
        {
            get
            {
                return mWithoutGuideBushLimitMinus;
            }
            set
            {
                mWithoutGuideBushLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the WithoutGuideBushReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> WithoutGuideBushReference
        {
            get
            {
                return mWithoutGuideBushReference;
            }
            set
            {
                mWithoutGuideBushReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the WithoutGuideBushLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> WithoutGuideBushLimitPlus
        {
            get
            {
                return mWithoutGuideBushLimitPlus;
            }
            set
            {
                mWithoutGuideBushLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the FixedGuideBushLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> FixedGuideBushLimitMinus
        {
            get
            {
                return mFixedGuideBushLimitMinus;
            }
            set
            {
                mFixedGuideBushLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the FixedGuideBushReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> FixedGuideBushReference
        {
            get
            {
                return mFixedGuideBushReference;
            }
            set
            {
                mFixedGuideBushReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the FixedGuideBushLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> FixedGuideBushLimitPlus
        {
            get
            {
                return mFixedGuideBushLimitPlus;
            }
            set
            {
                mFixedGuideBushLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the TurningGuideBushLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> TurningGuideBushLimitMinus
        {
            get
            {
                return mTurningGuideBushLimitMinus;
            }
            set
            {
                mTurningGuideBushLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the TurningGuideBushReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> TurningGuideBushReference
        {
            get
            {
                return mTurningGuideBushReference;
            }
            set
            {
                mTurningGuideBushReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the TurningGuideBushLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> TurningGuideBushLimitPlus
        {
            get
            {
                return mTurningGuideBushLimitPlus;
            }
            set
            {
                mTurningGuideBushLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the DirectDriveGuideBushLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> DirectDriveGuideBushLimitMinus
        {
            get
            {
                return mDirectDriveGuideBushLimitMinus;
            }
            set
            {
                mDirectDriveGuideBushLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the DirectDriveGuideBushReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> DirectDriveGuideBushReference
        {
            get
            {
                return mDirectDriveGuideBushReference;
            }
            set
            {
                mDirectDriveGuideBushReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the DirectDriveGuideBushLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> DirectDriveGuideBushLimitPlus
        {
            get
            {
                return mDirectDriveGuideBushLimitPlus;
            }
            set
            {
                mDirectDriveGuideBushLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the AutoAdjustGuideBushLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> AutoAdjustGuideBushLimitMinus
        {
            get
            {
                return mAutoAdjustGuideBushLimitMinus;
            }
            set
            {
                mAutoAdjustGuideBushLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the AutoAdjustGuideBushReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> AutoAdjustGuideBushReference
        {
            get
            {
                return mAutoAdjustGuideBushReference;
            }
            set
            {
                mAutoAdjustGuideBushReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the AutoAdjustGuideBushLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> AutoAdjustGuideBushLimitPlus
        {
            get
            {
                return mAutoAdjustGuideBushLimitPlus;
            }
            set
            {
                mAutoAdjustGuideBushLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HabbegerGuideBushLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> HabbegerGuideBushLimitMinus
        {
            get
            {
                return mHabbegerGuideBushLimitMinus;
            }
            set
            {
                mHabbegerGuideBushLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HabbegerGuideBushReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> HabbegerGuideBushReference
        {
            get
            {
                return mHabbegerGuideBushReference;
            }
            set
            {
                mHabbegerGuideBushReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HabbegerGuideBushLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> HabbegerGuideBushLimitPlus
        {
            get
            {
                return mHabbegerGuideBushLimitPlus;
            }
            set
            {
                mHabbegerGuideBushLimitPlus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HeadStockMaxLimit information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<double> HeadStockMaxLimit
        {
            get
            {
                return mHeadStockMaxLimit;
            }
            set
            {
                mHeadStockMaxLimit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HeadStockMinLimit information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<double> HeadStockMinLimit
        {
            get
            {
                return mHeadStockMinLimit;
            }
            set
            {
                mHeadStockMinLimit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HeadStockReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<double> HeadStockReference
        {
            get
            {
                return mHeadStockReference;
            }
            set
            {
                mHeadStockReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HeadStockMaxDcsLimit information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<double> HeadStockMaxDcsLimit
        {
            get
            {
                return mHeadStockMaxDcsLimit;
            }
            set
            {
                mHeadStockMaxDcsLimit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the HeadStockMinDcsLimit information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<double> HeadStockMinDcsLimit
        {
            get
            {
                return mHeadStockMinDcsLimit;
            }
            set
            {
                mHeadStockMinDcsLimit = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the GuideBushDcsActivation information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<bool> GuideBushDcsActivation
        {
            get
            {
                return mGuideBushDcsActivation;
            }
            set
            {
                mGuideBushDcsActivation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the GuideBushControlInhibition information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<bool> GuideBushControlInhibition
        {
            get
            {
                return mGuideBushControlInhibition;
            }
            set
            {
                mGuideBushControlInhibition = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// In/Out> Liste mit den zulässigen Spannzeugen.
        /// </summary>
        public ObservableCollection<EnumSelectedGuideBush> SelectedGuideBushList
        {
            get
            {
                return mSelectedGuideBushList;
            }
            set
            {
                mSelectedGuideBushList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// In/Out> Spannwechsel vorhanden Ja/Nein.
        /// </summary>
        public bool ClampChangeManagement
        {
            get
            {
                return mClampChangeManagement;
            }
            set
            {
                mClampChangeManagement = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// In/Out> Spannmittel vorhanden Ja/Nein.
        /// </summary>
        public bool GuideBushChangeManagement
        {
            get
            {
                return mGuideBushChangeManagement;
            }
            set
            {
                mGuideBushChangeManagement = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// In/Out>  GuideBush control management.
        /// </summary>
        public bool GuideBushControlManagement
        {
            get
            {
                return mGuideBushControlManagement;
            }
            set
            {
                mGuideBushControlManagement = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// >GuideBush manual adjust.
        /// </summary>
        public PooledSingleValueData<bool> ManualAdjustGuideBush
        {
            get
            {
                return mManualAdjustGuideBush;
            }
            set
            {
                mManualAdjustGuideBush = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// >GuideBush manual close.
        /// </summary>
        public PooledSingleValueData<bool> ManualCloseGuideBush
        {
            get
            {
                return mManualCloseGuideBush;
            }
            set
            {
                mManualCloseGuideBush = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the BiconicClampGuideBushLimitMinus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> BiconicClampGuideBushLimitMinus
        {
            get
            {
                return mBiconicClampGuideBushLimitMinus;
            }
            set
            {
                mBiconicClampGuideBushLimitMinus = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the BiconicClampGuideBushReference information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> BiconicClampGuideBushReference
        {
            get
            {
                return mBiconicClampGuideBushReference;
            }
            set
            {
                mBiconicClampGuideBushReference = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only an readonly access to the BiconicClampGuideBushLimitPlus information from the CncInfos with more information.
        /// </summary>
        public SingleValueData<int> BiconicClampGuideBushLimitPlus
        {
            get
            {
                return mBiconicClampGuideBushLimitPlus;
            }
            set
            {
                mBiconicClampGuideBushLimitPlus = value;
                OnPropertyChanged();
            }
        }

        #region INotifyChanged

        /// <summary>
        /// The PropertyChanged event is invoked when a property is modified.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the PropertyChanged event whenever a property's value changes.
        /// </summary>
        /// <param name="_PropertyName">The property that was changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so a subscriber removed on another thread
            // after the null check cannot cause a null call.
            PropertyChangedEventHandler eventHandler = PropertyChanged;
            if (eventHandler == null)
            {
                return;
            }

            eventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
