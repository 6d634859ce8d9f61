using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Database;
using TISIS.MachineBackend.Access.Alarm;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.DataAccess;
using TISIS.MachineBackend.Access.Pooling;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    // Members the machine infos read from the CNC information, the static machine information and
    // the alarm list under these names. Values the source does not give are read through
    // NotInSource, which refuses.

    public partial class MachineInfos
    {
        /// <summary>Alarm counts above which the alarm list raises its up and down events.</summary>
        public static int CncOldNumberMax => NotInSource.Value<int>(nameof(CncOldNumberMax));
        public static int CncOldNumberMin => NotInSource.Value<int>(nameof(CncOldNumberMin));

        /// <summary>The machine model of the machine's template.</summary>
        public IMachine Machine => MachineDatabase;

        /// <summary>The axes of the machine model, numbered from 1 in their order.</summary>
        public MachineAxisConfiguration GetMachineConfiguration()
        {
            if (MachineDatabase == null || MachineDatabase.Axes == null)
            {
                return null;
            }
            return new MachineAxisConfiguration
            {
                Axis = MachineDatabase.Axes.Select((axis, index) => new MachineAxisName { Number = index + 1, Name = axis.Name }).ToList(),
                Spindle = (MachineDatabase.Spindles ?? new List<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle>()).Select((spindle, index) => new MachineSpindleName { LogicalSpindleNumber = index + 1, Name = spindle.Name }).ToList()
            };
        }
    }

    public partial class MachineAxisConfiguration
    {
        public List<MachineAxisName> Axis { get; set; }
    }

    public class MachineAxisName
    {
        public int Number { get; set; }

        public string Name { get; set; }
    }

    /// <summary>Number of paths whose alarms the alarm list reads.</summary>
    public class Oa021Reader
    {
        public short ReadItem(CncInfos _CncInfos) => _CncInfos.MaxPath;
    }

    public partial class BarLoaderAlarmInfo
    {
        public PooledSingleValueData<bool> AlarmName
        {
            get => Alarm;
            set => Alarm = value;
        }

        public string Description
        {
            get => MessageText;
            set => MessageText = value;
        }
    }

    public partial class CncInfos
    {
        /// <summary>Refresh intervals of the clamp change and guide bush values.</summary>
        public static TimeSpan ClampChangeDataSource => MachineConstants.GetAlways;
        public static TimeSpan ADGPoolDataSources => MachineConstants.Refresh100MilliSecond;
        public static TimeSpan PoolingInterval => MachineConstants.Refresh100MilliSecond;

        public List<BetaAxisInfos> BetaAxes => CncBetaAxisInfos;

        /// <summary>Increments per unit of the back spindle clamp positions.</summary>
        public double GetDecimalFactor() => NotInSource.Value<double>(nameof(GetDecimalFactor));
    }

    public partial class PathInfos
    {
        public int AxisCount => MaxAxis;

        public int PathId => Number;
    }

    public partial class GuideBushInfos
    {
        private static List<EnumSelectedGuideBush> CreateEnumSelectedGuideBushList(StaticsMachineInformations _Informations)
            => _Informations.SelectedGuideBushList ?? new List<EnumSelectedGuideBush>();

        /// <summary>The first guide bush the machine offers.</summary>
        private static EnumSelectedGuideBush GetSelectedGuideBushEnumFromStaticsMachine(StaticsMachineInformations _Informations)
            => CreateEnumSelectedGuideBushList(_Informations).FirstOrDefault();

        private static bool GetGuideBushChangeManagementValueFromStaticsMachine(StaticsMachineInformations _Informations)
            => _Informations.GuideBushControlManagement;

        /// <summary>Motor steps per CNC increment of the headstock.</summary>
        private static double GetConvertTicksToSteps(CncInfos _CncInfos) => NotInSource.Value<double>(nameof(GetConvertTicksToSteps));
    }

    public partial class MCodeInfos
    {
        public static class CommonAccess
        {
            public static System.Windows.Threading.Dispatcher DispatcherFromMainWindow => CncSimpleDataBase.CurrentAppDispatcher ?? System.Windows.Threading.Dispatcher.CurrentDispatcher;
        }
    }

    public partial class Machine
    {
        public bool IsSpindleConfigurable => NotInSource.Value<bool>(nameof(IsSpindleConfigurable));
        public bool HasInterpreter200 => NotInSource.Value<bool>(nameof(HasInterpreter200));
        public bool IsTaiwan => NotInSource.Value<bool>(nameof(IsTaiwan));
        /// <summary>Refresh interval of the multiprogram values.</summary>
        public static TimeSpan A => MachineConstants.Refresh100MilliSecond;
    }

    /// <summary>Values of the back spindle clamp selection variable.</summary>
    public static class SpindleInfoDefine
    {
        public const int SPINDLE_CHANNEL_UNDEFINED = -1;
        public static int SPINDLE_CHANNEL_CHANGING => NotInSource.Value<int>(nameof(SPINDLE_CHANNEL_CHANGING));
    }

    /// <summary>Bar lengths of the bar loader, in its units.</summary>
    public static class BarLoaderConstants
    {
        public static int BARLOADER_MINIMUM_BAR_LENGTH => NotInSource.Value<int>(nameof(BARLOADER_MINIMUM_BAR_LENGTH));
        public static int BARLOADER_MINIMUM_NEW_BAR_LENGTH => NotInSource.Value<int>(nameof(BARLOADER_MINIMUM_NEW_BAR_LENGTH));
        public static int BARLOADER_BAR_GAP_DISTANCE => NotInSource.Value<int>(nameof(BARLOADER_BAR_GAP_DISTANCE));
    }

    /// <summary>Divisors and status bits of the Rexroth barrel axis values.</summary>
    public static class CncConstants
    {
        public static double ConfigurationPositionDivider => NotInSource.Value<double>(nameof(ConfigurationPositionDivider));
        public static double ConfigurationSpeedDivider => NotInSource.Value<double>(nameof(ConfigurationSpeedDivider));
        public static double ConfigurationTemperatureDivider => NotInSource.Value<double>(nameof(ConfigurationTemperatureDivider));
        public static int CNC_STATUS_INSIDE_REFERENCE_POINT_CABLE => NotInSource.Value<int>(nameof(CNC_STATUS_INSIDE_REFERENCE_POINT_CABLE));
        public static int CNC_STATUS_INSIDE_REFERENCE_POINT_CABLE_MASK => NotInSource.Value<int>(nameof(CNC_STATUS_INSIDE_REFERENCE_POINT_CABLE_MASK));
    }

    /// <summary>Scale of the recuperator axis distances.</summary>
    public static class MachineConfig
    {
        public static double GetRecuperatorAxeScaleUnit() => NotInSource.Value<double>(nameof(GetRecuperatorAxeScaleUnit));
    }

    /// <summary>Access of a bucket preset, one value per bucket.</summary>
    public static class EnumCncValueArrayType
    {
        public const int SingleValues = 0;
    }

    /// <summary>Which multiprogram values are polled.</summary>
    public class ApplicationConfiguration
    {
        public static ApplicationConfiguration Instance { get; } = new ApplicationConfiguration();

        public bool ActivateRefreshMultiProgramOn => NotInSource.Value<bool>(nameof(ActivateRefreshMultiProgramOn));
        public bool ActivateRefreshMultiProgramEditValid => NotInSource.Value<bool>(nameof(ActivateRefreshMultiProgramEditValid));
        public bool ActivateRefreshMultiProgramRun => NotInSource.Value<bool>(nameof(ActivateRefreshMultiProgramRun));
        public bool ActivateRefreshMultiProgramReset => NotInSource.Value<bool>(nameof(ActivateRefreshMultiProgramReset));
        public bool ActivateRefreshMultiProgramEditRequest => NotInSource.Value<bool>(nameof(ActivateRefreshMultiProgramEditRequest));
    }

    /// <summary>Folders of the application (060's PathManager).</summary>
    public static class ApplicationInfos
    {
        public static string GetApplicationDataFolderPath(EnumConfigurationPath _Path) => PathManager.InstanceOf[_Path];
    }

    public static class MachineDataJoinNames
    {
        extension(StaticsMachineInformations _Informations)
        {
            public int NumericVersion => NotInSource.Value<int>("NumericVersion");
            public int CoolantPreheatMax => _Informations.MaxCoolantEv;
            public bool SlidingHeadPresent => NotInSource.Value<bool>("SlidingHeadPresent");
            public List<EnumSelectedClamp> GetBackSpindleClampSelectionList() => _Informations.SelectedBackSpindleClampList ?? new List<EnumSelectedClamp>();
            public List<EnumSelectedRecoveryBuckets> RecoveryBucketsList => _Informations.SelectedRecoveryBucketsList ?? new List<EnumSelectedRecoveryBuckets>();
            public int IgusParkerRecuperatorIaxList => _Informations.IgusParkerRecuperatorAxisNumberInPath;
            public bool Orion_mts_8 => NotInSource.Value<bool>("Orion_mts_8");
            public bool Orion_mts_9 => NotInSource.Value<bool>("Orion_mts_9");
        }

        extension(List<IAutoRefreshValue> _List)
        {
            /// <summary>Adds the value unless the list already holds it.</summary>
            public void AddUnique(IAutoRefreshValue _Value)
            {
                if (!_List.Contains(_Value))
                {
                    _List.Add(_Value);
                }
            }
        }

        extension(FanucAlarmList _List)
        {
            /// <summary>Reads the alarms and operator messages of the given number of paths.</summary>
            public bool ReadItem(short _PathCount, int _NumberAlarmDecode) => AlarmAccess.GetAlarm(_List, _PathCount, _NumberAlarmDecode);

            public List<FanucAlarm>.Enumerator GetEnumerator() => _List.AlarmList.GetEnumerator();

            public int Count => _List.AlarmList.Count;

            public List<FanucAlarm> ToList() => new List<FanucAlarm>(_List.AlarmList);
        }

        extension(FanucAlarm _Alarm)
        {
            /// <summary>The path of the alarm.</summary>
            public short AxisNumber => _Alarm.Channel;

            public int Group => (int)_Alarm.Type;
        }

        extension<T>(CncSingleDataBase<T> _Data) where T : IConvertible
        {
            public T ActiveValue => _Data.CncDataValue;
        }

        extension(IMachine _Machine)
        {
            public double RXLength => NotInSource.Value<double>("RXLength");
            public double RZLength => NotInSource.Value<double>("RZLength");
        }
    }
}

namespace Holders
{
    using TISIS.MachineBackend.Access.Data.Machine;

    /// <summary>Refresh interval of the breakpoint, spindle cooling and HF spindle values.</summary>
    internal static class InstanceHolder0702
    {
        internal static System.TimeSpan Invoke() => MachineConstants.Refresh1Second;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase.MultiProgram
{
    public partial class MultiProgramInfos
    {
        /// <summary>Tells the views that the configuration or its program list changed.</summary>
        private void MultiProgramConfigurationInfos_PropertyChanged() => OnPropertyChanged(nameof(MultiProgramConfigurationInfos));
    }
}
