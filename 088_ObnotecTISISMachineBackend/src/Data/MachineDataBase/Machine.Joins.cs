using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TISIS.MachineBackend.Access.Log;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.CustomButtons;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.DataAccess;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Members of the machine model that Machine.Initialize and its callers use under these names:
    /// the static machine information (DataBase), the machine settings, the online flag and the
    /// derived states of the beacon light, high pressure and conveyor options.
    /// </summary>
    public partial class Machine
    {
        private MachineSettingsInfo _Configuration;
        private SingleValueData<bool> _MachineOnline;

        /// <summary>Version of the backend assembly.</summary>
        public string ApplicationVersion => typeof(Machine).Assembly.GetName().Version.ToString();

        /// <summary>The static information of the machine template (016).</summary>
        public StaticsMachineInformations DataBase => StaticsMachineInformations;

        /// <summary>Settings of the machine the backend is connected to.</summary>
        public MachineSettingsInfo Configuration => _Configuration ??= new MachineSettingsInfo(this);

        /// <summary>Custom buttons of the machine keyboard, read by the base initialization.</summary>
        public List<CustomButton> KeyboardConfiguration => CustomButtons;

        public SingleValueData<bool> MachineOnline
        {
            get => _MachineOnline;
            set { _MachineOnline = value; OnPropertyChanged(); }
        }

        /// <summary>Set at the end of Initialize; InitializeAsync retries until it is set.</summary>
        public bool InitializationCompleted
        {
            get => IsInitialized;
            private set => IsInitialized = value;
        }

        /// <summary>True when called from another thread than the one of the application dispatcher.</summary>
        private bool InvokeRequired
        {
            get
            {
                var dispatcher = CncSimpleDataBase.CurrentAppDispatcher;
                return dispatcher != null && !dispatcher.CheckAccess();
            }
        }

        /// <summary>
        /// The beacon light exists when any of its four colours does; like the vacuum system, a new
        /// BeaconLightInfos is built when it is present and cleared otherwise.
        /// </summary>
        private void UpdateBeaconLight()
        {
            BeaconLightPresent = BeaconLightRedLightPresent.Value || BeaconLightGreenLightPresent.Value ||
                                 BeaconLightOrangeLightPresent.Value || BeaconLightBlueLightPresent.Value;
            MachineBeaconLightInfos = BeaconLightPresent ? new BeaconLightInfos() : null;
        }

        /// <summary>The high pressure block exists when either bar system or the cooling system does.</summary>
        private void UpdateHighPressure()
        {
            HighPressurePresent = System1560BarsPresent.Value || System120340BarsPresent.Value || SystemCoolingPresent.Value;
            HighPressureSystemInfos = HighPressurePresent ? new HighPressureSystemInfos() : null;
        }

        /// <summary>The conveyors exist when the chip or the part conveyor does.</summary>
        private void UpdateConveyor()
        {
            ConveyorPresent = ChipConveyorPresent.Value || PartConveyorPresent.Value;
            MachineConveyorInfos = ConveyorPresent ? new ConveyorInfos() : null;
        }

        /// <summary>Settings read from the machine template.</summary>
        public partial class MachineSettingsInfo
        {
            private readonly Machine m_Machine;

            public MachineSettingsInfo(Machine _Machine)
            {
                m_Machine = _Machine;
            }

            /// <summary>Template number of the machine, read by the base initialization.</summary>
            public int MachineSettings => (int)m_Machine.MachineType;
        }
    }

    /// <summary>Alarm polling interval.</summary>
    public static class AlarmDescriptionProvider
    {
        public static TimeSpan Instance => MachineConstants.Refresh1Second;
    }

    /// <summary>
    /// Sensor and high frequency spindle numbering of the static machine information: indices
    /// start at 0 and go one by one, and the option is present when the count is above 0.
    /// </summary>
    public static class DatabaseStandardValues
    {
        public const int MinimalSensorCount = 0;
        public const int SensorIndexOffset = 0;
        public const int SensorIndexStep = 1;
        public const int HighFrequencySpindlePresentMask = 0;
        public const int HighFrequencySpindleIndexOffset = 0;
        public const int HighFrequencySpindleIndexStep = 1;
    }

    /// <summary>The CNC connection handles of 016 under the names of the machine model.</summary>
    public static class DeviceConnection
    {
        public static ushort GetFreeHandle() => CncDataAccessService.GetFocasConnectionHandle();

        public static void RelaseAllHandles() => CncDataAccessService.FreeHandle();

        public static void SetCncDateTime(ushort _FocasConnectionHandle, DateTime _DateTime) => CncDataAccessService.SetCncDateTime(_FocasConnectionHandle, _DateTime);
    }

    /// <summary>The CNC variable mapping of 016 under the names of the machine model.</summary>
    public static class CncVariableRepository
    {
        public static List<CncVariable> Variables => CncDataAccessService.CncVariableMapping;
    }

    /// <summary>The CNC variable mapping of 016 under the names of the machine infos.</summary>
    public static class CncVariables
    {
        public static List<CncVariable> All => CncDataAccessService.CncVariableMapping;
    }

    /// <summary>016's logger under the name the machine model uses.</summary>
    public static class ApplicationLogger
    {
        public static Logger Instance => Log.Logger;

        extension(Logger _Logger)
        {
            public void WriteException(Exception _Exception, short _Category, System.Diagnostics.EventLogEntryType _EntryType, EventIds _EventId)
                => _Logger.Error(_Exception, _Category, _EntryType, (int)_EventId);
        }
    }

    /// <summary>Event ids of the machine model's log entries.</summary>
    public enum EventIds
    {
        MachineInitialization
    }

    public static class StaticsMachineInformationsNames
    {
        extension(StaticsMachineInformations _Informations)
        {
            public int SensorCount => _Informations.MaxSensors;
            public int HighFrequencySpindleCount => _Informations.MaxHighFrequencySpindles;
            public int RecuperatorPath => _Informations.IgusParkerRecuperatorPathNumber;
            public int RecuperatorAxis => _Informations.IgusParkerRecuperatorAxisNumberInPath;
            public bool SpindleCoolingSystemPresent => _Informations.SpindleCoolingSystemManagement;
        }
    }

    public partial class HandwheelLightInfos
    {
        /// <summary>Custom buttons that light the handwheel; disposed with the machine.</summary>
        public List<CustomButtonData> CustomButtons { get; } = new List<CustomButtonData>();
    }
}
