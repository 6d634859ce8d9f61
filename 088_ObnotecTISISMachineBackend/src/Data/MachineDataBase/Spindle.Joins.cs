using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.CoordinateChangeData;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.DataAccess;
using FW = Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class SpindleInfos
    {
        /// <summary>The spindle drives the turning (its drive number names a spindle drive).</summary>
        private bool IsSt => IsSnd;

        /// <summary>The spindle drives a live tool.</summary>
        private bool IsTableTool => IsLiveTool;

        private bool IsOmTool => NotInSource.Value<bool>(nameof(IsOmTool));

        /// <summary>Name of the spindle in the machine model.</summary>
        public string SpindleMachineIndex => CncName;

        /// <summary>The M03 code of the spindle in the machine model.</summary>
        public string M03MachineValue => NotInSource.Value<string>(nameof(M03MachineValue));
    }

    /// <summary>
    /// Per-path values the spindles and axes read: the machine of a path with its configuration
    /// variables, and the spindle value arrays of the path, each a CNC variable of the name given.
    /// </summary>
    public static class PathAccess
    {
        public static PathTable<PathMachineAccess> MachineDataBaseAccess { get; } = new PathTable<PathMachineAccess>(path => new PathMachineAccess(path));

        public static PathTable<SpindleValues<int>> SpindleSpeedValueData { get; } = new PathTable<SpindleValues<int>>(path => new SpindleValues<int>(path, "SpindleSpeedValue"));

        public static PathTable<SpindleValues<byte>> MachineVDIValueData { get; } = new PathTable<SpindleValues<byte>>(path => new SpindleValues<byte>(path, "MachineVDIValue"));

        public static PathTable<SpindleValues<short>> MachineMachineValueData { get; } = new PathTable<SpindleValues<short>>(path => new SpindleValues<short>(path, "MachineMachineValue"));

        public static PathTable<SpindleVariables<double>> SpindleSynchronizationCalculVariableData { get; } = new PathTable<SpindleVariables<double>>(path => new SpindleVariables<double>(path, "SpindleSynchronizationCalcul"));

        public static PathTable<bool> IsMachineTypeLathe { get; } = new PathTable<bool>(path => NotInSource.Value<bool>(nameof(IsMachineTypeLathe)));
    }

    public class PathTable<T>
    {
        private readonly Func<PathInfos, T> m_Get;

        public PathTable(Func<PathInfos, T> _Get)
        {
            m_Get = _Get;
        }

        public T this[PathInfos _Path] => m_Get(_Path);
    }

    /// <summary>The machine of a path and its configuration variables.</summary>
    public class PathMachineAccess
    {
        private readonly PathInfos m_Path;

        public PathMachineAccess(PathInfos _Path)
        {
            m_Path = _Path;
        }

        public StaticsMachineInformations StaticsMachineInformations => m_Path.CncInfos.StaticsMachineInformations;

        public MachineInfos MachineInfos => m_Path.CncInfos.MachineInfos;

        public double NomberToothOfCoupler => NotInSource.Value<double>(nameof(NomberToothOfCoupler));

        /// <summary>Machine configuration variables, by name.</summary>
        public MachineConfigurationValues GlobalMachineConfData { get; } = new MachineConfigurationValues();
    }

    public class MachineConfigurationValues
    {
        public MachineConfigurationValue this[string _Name] => new MachineConfigurationValue(new SingleValueData<int>(_Name, MachineConstants.GetAlways));
    }

    /// <summary>A machine configuration variable, read as a number or used as a data item.</summary>
    public class MachineConfigurationValue
    {
        private readonly SingleValueData<int> m_Data;

        public MachineConfigurationValue(SingleValueData<int> _Data)
        {
            m_Data = _Data;
        }

        public static explicit operator int(MachineConfigurationValue _Value) => _Value.m_Data.CncDataValue;

        public static explicit operator SingleValueData<int>(MachineConfigurationValue _Value) => _Value.m_Data;
    }

    /// <summary>One value per spindle of a path, read from the CNC variable of the given name.</summary>
    public class SpindleValues<T> where T : IConvertible
    {
        private readonly PathInfos m_Path;
        private readonly string m_Name;

        public SpindleValues(PathInfos _Path, string _Name)
        {
            m_Path = _Path;
            m_Name = _Name;
        }

        public T this[int _Spindle] => new SingleValueData<T>(m_Name, MachineConstants.GetAlways, m_Path.Number, _Spindle, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte).CncDataValue;
    }

    /// <summary>One data item per spindle of a path, on the CNC variable of the given name.</summary>
    public class SpindleVariables<T> where T : IConvertible
    {
        private readonly PathInfos m_Path;
        private readonly string m_Name;

        public SpindleVariables(PathInfos _Path, string _Name)
        {
            m_Path = _Path;
            m_Name = _Name;
        }

        public SingleValueData<T> this[int _Spindle] => new SingleValueData<T>(m_Name, MachineConstants.GetAlways, m_Path.Number, _Spindle, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
    }

    public static class SpindleJoinNames
    {
        extension(IMachine _Machine)
        {
            public IList<Spindle> SpindleList => _Machine.Spindles;
        }

        extension(Spindle _Spindle)
        {
            public string CncName => _Spindle.SpindleTableName;
        }

        extension(ChangeSystemCoordinate _Change)
        {
            public List<string> TransformAxis => _Change.AxisNames;

            public System.Windows.Media.Media3D.Matrix3D GetChangeSystemTransformationMatrix() => _Change.Matrix;
        }
    }

    /// <summary>
    /// The CNC status of a path (FOCAS cnc_statinfo) under the names the statistics use.
    /// </summary>
    public static class Namc64API
    {
        public const short ErrorAceptado = FW.EW_OK;

        public enum StatInfoFlags : ushort
        {
            N = 0
        }

        public enum Signals : short
        {
            Off = 0,
            On = 1
        }

        public enum MachineTypes
        {
            RealMachine,
            SimulationMode,
            MultiXFullOption
        }

        public static class Config
        {
            /// <summary>Whether a real CNC, the simulation or a multi-axis machine answers.</summary>
            public static MachineTypes MachineType => NotInSource.Value<MachineTypes>(nameof(MachineType));
        }

        /// <summary>The last status read.</summary>
        public static class CicloActual
        {
            public static ODBST StatInfo { get; } = new ODBST();
        }

        public class ODBST
        {
            public short datano;
            public short run;
            public short motion;
            public short emergency;
            public short alarm;
            public short aut;
            public short edit;
        }

        /// <summary>Reads the status of the current path into the given structure.</summary>
        public static short GetStatInfo(ushort _Flag, ODBST _Status)
        {
            var status = new FW.ODBST();
            short result = FW.cnc_statinfo(CncDataAccessService.GetFocasConnectionHandle(), status);
            _Status.run = status.run;
            _Status.motion = status.motion;
            _Status.emergency = status.emergency;
            _Status.alarm = status.alarm;
            _Status.aut = status.aut;
            _Status.edit = status.edit;
            CicloActual.StatInfo.run = status.run;
            CicloActual.StatInfo.motion = status.motion;
            CicloActual.StatInfo.emergency = status.emergency;
            return result;
        }
    }

    public static class MachineDataBaseConstants
    {
        public enum Path
        {
            Path1 = 1
        }
    }

    /// <summary>The cycle data sent after a status read (not in the source).</summary>
    public static class CicloActual
    {
        public enum SendDataItems
        {
            State
        }

        public static class StatInfo
        {
            public static short datano;
        }

        public static void SendData(SendDataItems _Item) => NotInSource.Value<bool>(nameof(SendData));
    }

    // Machining feed values.
    public static class DccService
    {
        public static DccConnection Instance { get; } = new DccConnection();
    }

    public class DccConnection
    {
        /// <summary>True while the CNC answers.</summary>
        public bool IsConnected => CncDataAccessService.NcState == EnumNCState.On;
    }

    public enum EnumMachineOperationState
    {
        Run,
        OperatorCall,
        OperatorCallWithoutProcessPause
    }

    public static class MachineStateService
    {
        public static EnumMachineOperationState MachineOperationState => NotInSource.Value<EnumMachineOperationState>(nameof(MachineOperationState));
    }

    public static class ShortLongWrapper
    {
        public static ushort ToUint16(short _Value) => unchecked((ushort)_Value);
    }

    public static class DllDnc
    {
        /// <summary>Actual feed of the current path.</summary>
        public static int dnc_actual_feed() => NotInSource.Value<int>(nameof(dnc_actual_feed));
    }

    public static class CoordinatesystemService
    {
        public static int CoordinateSystemPath { get; set; }
    }

    public class AxisLinear
    {
    }

    public static class AxisConverter<T>
    {
        /// <summary>Converts a raw CNC value to the user's unit.</summary>
        public static double ToUserUnit(ushort _Value) => NotInSource.Value<double>(nameof(ToUserUnit));
    }

    // Emptying at the end of a work order (the work order and emptying models are not in the source).
    public partial class Machine
    {
        public WorkOrderData WorkOrder => NotInSource.Value<WorkOrderData>(nameof(WorkOrder));

        public ApplicationDataInfo ApplicationData => NotInSource.Value<ApplicationDataInfo>(nameof(ApplicationData));

        public SpindleCoolingLubrificationInfo SpindleCoolingLubrification => NotInSource.Value<SpindleCoolingLubrificationInfo>(nameof(SpindleCoolingLubrification));
    }

    public class WorkOrderData
    {
        public WorkOrderState Value { get; set; }
    }

    public class WorkOrderState
    {
        public bool ComputeEmptying { get; set; }
        public int PartsToProduce { get; set; }
        public int PartsDone { get; set; }
    }

    public class ApplicationDataInfo
    {
        public ApplicationDataBase DataBase { get; set; }
    }

    public class ApplicationDataBase
    {
        public int PartsOnBarBeforeEmptyingAtEOP { get; set; }
    }

    public class CustomCounter
    {
        public bool Save { get; set; }
        public double Value { get; set; }
    }

    public class SpindleCoolingLubrificationInfo
    {
        public SpindleCoolingDeviceInfo SpindleCoolingDevice { get; set; }
    }

    public class SpindleCoolingDeviceInfo
    {
        public CoolingDeviceInfo CoolingDevice { get; set; }
    }

    public class CoolingDeviceInfo
    {
        public CoolingOption Option { get; set; }
    }

    public class CoolingOption
    {
        public bool Value { get; set; }
    }

    public static class Emptying
    {
        public static class EmptyingDataManager
        {
            public static void PerformEmptying() => NotInSource.Value<bool>(nameof(PerformEmptying));
        }
    }

    public static class StaticsCustomCounterNames
    {
        extension(StaticsMachineInformations _Informations)
        {
            public List<CustomCounter> GetCustomCountersList => NotInSource.Value<List<CustomCounter>>("GetCustomCountersList");
        }
    }

    public partial class Machine
    {
        /// <summary>An axis is the X axis when its letter is X.</summary>
        public static bool IsXAxis(AxisInfos _Axis) => _Axis.Letter == "X";
    }

    public partial class AxisInfos
    {
        /// <summary>Type of the axis, from its letter (X, Y, else Z).</summary>
        public Utils.EnumAxisType AxisType => Letter == "X" ? Utils.EnumAxisType.X : Letter == "Y" ? Utils.EnumAxisType.Y : Utils.EnumAxisType.Z;
    }

    public partial class CncInfos
    {
        public double GetRecuperatorAxeScaleUnit() => MachineConfig.GetRecuperatorAxeScaleUnit();
    }

    public partial class MachineAxisConfiguration
    {
        /// <summary>The spindles of the machine model, numbered from 1 in their order.</summary>
        public List<MachineSpindleName> Spindle { get; set; } = new List<MachineSpindleName>();
    }

    public class MachineSpindleName
    {
        public int LogicalSpindleNumber { get; set; }

        public string Name { get; set; }
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.Utils
{
    /// <summary>Orthogonal axes of a coordinate change.</summary>
    public enum EnumAxisType
    {
        X,
        Y,
        Z
    }
}
