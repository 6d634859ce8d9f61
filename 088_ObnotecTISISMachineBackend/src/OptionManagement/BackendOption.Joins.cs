using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.DataAccess;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.MachineOptions;
using EnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;

namespace Obnotec.TISIS.MachineBackend.OptionManagement
{
    // Names under which the backend option manager reads the machine options (067) and writes
    // them to the CNC: the options of a machine model are its NC (backend) options, an option's
    // value is its NC value for the machine type, and the physical description file lies in the
    // machine information folder.

    /// <summary>Folders of the option manager.</summary>
    internal enum EnumConfigurationPath
    {
        /// <summary>Physical machine descriptions (machine information folder).</summary>
        HostMachineOptions = Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.MachineInformation
    }

    internal static class Configuration
    {
        public static string GetConfigurationPath(EnumConfigurationPath _Path) => PathManager.InstanceOf[(Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath)_Path];
    }

    /// <summary>The machine options known to the application.</summary>
    internal class OptionsManager
    {
        private static readonly OptionsManager s_Instance = new OptionsManager();

        public static OptionsManager InstanceOf() => s_Instance;

        /// <summary>Raised when the options change.</summary>
        public event EventHandler CollectionChanged;

        /// <summary>The options of the machine the backend runs.</summary>
        public MachineOptions Option { get; private set; } = new MachineOptions();

        /// <summary>Name of the physical description file of the machine: its NC model.</summary>
        public string GetDescriptionFileName(Data.MachineDataBase.Machine _Machine) => _Machine.NCmodel + ".xml";

        /// <summary>Takes the options of the machine model and applies them to the machine database.</summary>
        public void ApplySpecificOptions(MachineOptions _Options, EnumMachineType _Model)
        {
            Option = _Options;
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The options are saved with the description file they come from.</summary>
        public void Save()
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    internal static class BackendOptionNames
    {
        extension(PhysicalMachineDescription)
        {
            public static PhysicalMachineDescription Load(string _Path, string _FileName) => PhysicalMachineDescription.Deserialize(_Path, _FileName);
        }

        extension(MachineOptions _Options)
        {
            /// <summary>The NC model of the options and their NC (backend) options.</summary>
            public NCMachineOptionsView NCMachineOptions => new NCMachineOptionsView(_Options);
        }

        extension(NCMachineOptionAbstract _Option)
        {
            /// <summary>NC value of the active option for the machine type.</summary>
            public int SetValue(EnumMachineType _MachineType) => _Option.NCValueIfActive(_MachineType);

            public int SetInactiveValue(EnumMachineType _MachineType) => _Option.NCValueIfInactive(_MachineType);
        }

        extension(CncVariable _Variable)
        {
            /// <summary>Name of the CNC variable an option is written to.</summary>
            public string Address => _Variable.CncVariableName;
        }
    }

    internal class NCMachineOptionsView
    {
        private readonly MachineOptions m_Options;

        public NCMachineOptionsView(MachineOptions _Options)
        {
            m_Options = _Options;
        }

        public EnumMachineType Model => m_Options.MachineType;

        public List<NCMachineOptionAbstract> ComposableOptions => m_Options.BackendOptions;
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Service
{
    /// <summary>The polling of the backend option manager on the CNC.</summary>
    internal class BackEndService
    {
        private static readonly BackEndService s_Instance = new BackEndService();

        public static BackEndService InstanceOf() => s_Instance;

        /// <summary>Raised after each pass of the option polling, with the key of the pass.</summary>
        public event EventHandler<short> ManagerEvent;

        /// <summary>Waits the polling time (at most the time out) before the next pass.</summary>
        public T InvokeMachine<T>(int _PoolingTime, int _TimeOut)
        {
            Thread.Sleep(Math.Min(_PoolingTime, _TimeOut));
            return default(T);
        }

        /// <summary>Reads the state of the CNC; 1 once it has been read.</summary>
        public static ushort GetState(ref EnumNCState _State)
        {
            _State = CncDataAccessService.NcState;
            return 1;
        }

        public void RaiseManagerEvent(short _Key) => ManagerEvent?.Invoke(this, _Key);
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class Machine
    {
        private bool _IsStateApproved;

        /// <summary>NC model (machine type) of the machine.</summary>
        public EnumMachineType NCmodel => MachineInfos.MachineDatabase.TRIMachineType;

        public MachineTypeData Data => new MachineTypeData(NCmodel);

        /// <summary>State of the CNC last approved.</summary>
        public EnumNCState StateApproved { get; private set; }

        public bool IsStateApproved
        {
            get => _IsStateApproved;
            set { _IsStateApproved = value; OnPropertyChanged(); }
        }

        public void RefreshStateApproved(EnumNCState _State) => StateApproved = _State;

        /// <summary>The state can no longer be taken as approved.</summary>
        public void InvalidateState(ushort _Result, object _Reason)
        {
            StateApproved = EnumNCState.None;
            IsStateApproved = false;
        }

        public List<CncVariable> NcVariables => CncDataAccessService.CncVariableMapping;

        /// <summary>Writes the value of an option to the CNC variable of that name.</summary>
        public void SetOption(string _VariableName, TimeSpan _RefreshTimeSpan, int _Value)
            => new SingleValueData<int>(_VariableName, _RefreshTimeSpan).CncDataValue = _Value;

        public class MachineTypeData
        {
            public MachineTypeData(EnumMachineType _MachineType)
            {
                Qfactor = _MachineType;
            }

            /// <summary>Machine type the NC values of the options are computed for.</summary>
            public EnumMachineType Qfactor { get; }
        }
    }
}

namespace ObnotecService.Services
{
    /// <summary>Messages shown to the user (traced).</summary>
    internal class BaseServices
    {
        private static readonly BaseServices s_Instance = new BaseServices();

        public static BaseServices InstanceOf() => s_Instance;

        public void Show(string _Message) => Trace.TraceWarning(_Message);
    }
}
