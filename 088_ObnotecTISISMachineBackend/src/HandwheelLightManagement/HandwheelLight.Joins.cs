using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TISIS.MachineBackend.Access.Alarm;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.DataAccess;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;

namespace Obnotec.TISIS.MachineBackend.HandwheelLightManagement
{
    // Names under which the handwheel light manager reads the machine and sends the light command:
    // the command is the handwheel light status of the machine (HandwheelLightInfos) and the
    // parameter flags are its apply status.

    /// <summary>Light commands.</summary>
    internal static class EnumHandwheelCommands
    {
        /// <summary>No command sent yet.</summary>
        public const byte noTxData = 0;
    }

    /// <summary>Layout of a light command: the colour in the low bits, the sequence above.</summary>
    internal static class EnumHandwheelData
    {
        public const int numberBitsForDisplay = 4;
    }

    /// <summary>The handle (manual pulse) mode, read back as the incremental mode.</summary>
    internal static class EnumCncMode
    {
        public const EnumCncModeRead Handle = EnumCncModeRead.Inc;
    }

    /// <summary>State of the machine and of its CNC.</summary>
    internal static class MachineManager
    {
        public static bool IsConnected(Machine _Machine) => _Machine.IsConnected;

        public static bool IsCncConnected(Machine _Machine) => CncDataAccessService.NcState == EnumNCState.On;

        public static MachineStatus GetMachineStatus(Machine _Machine) => new MachineStatus(_Machine);

        public static MachineAlarms CurrentAlarm(Machine _Machine) => _Machine.AlarmInfos == null ? null : new MachineAlarms(_Machine.AlarmInfos);

        public static MachineData GetMachineData(Machine _Machine) => new MachineData(_Machine);

        /// <summary>Clears the apply status of the handwheel light before a new command is applied.</summary>
        public static void ClearMachineChangeValues(Machine _Machine) => _Machine.HandwheelLightInfos.HandwheelLightApplyStatus.Value = false;

        public class MachineStatus
        {
            private readonly Machine m_Machine;

            public MachineStatus(Machine _Machine)
            {
                m_Machine = _Machine;
            }

            /// <summary>An alarm of the machine is present.</summary>
            public bool AlarmState => m_Machine.Variables.Alarm.Value;
        }

        public class MachineAlarms
        {
            public MachineAlarms(AlarmInfos _AlarmInfos)
            {
                Alarms = (_AlarmInfos.ActiveAlarms ?? new List<FanucAlarm>()).Select(_Alarm => new MachineAlarm(_Alarm)).ToList();
            }

            public List<MachineAlarm> Alarms { get; }
        }

        public class MachineAlarm
        {
            public MachineAlarm(FanucAlarm _Alarm)
            {
                AlarmAsInt = (int)_Alarm.Number;
            }

            public int AlarmAsInt { get; }
        }

        public class MachineData
        {
            private readonly Machine m_Machine;

            public MachineData(Machine _Machine)
            {
                m_Machine = _Machine;
            }

            public EnumCncModeRead CncMode => m_Machine.CncInfos.CncMode;

            /// <summary>A handwheel is selected on the machine panel.</summary>
            public bool HandwheelSelected => new SingleValueData<bool>(nameof(HandwheelSelected), MachineConstants.GetAlways).CncDataValue;
        }
    }

    /// <summary>The handwheel light of the machine.</summary>
    internal static class FanucRef
    {
        public static FanucRefContext Ctx(Machine _Machine) => new FanucRefContext(_Machine);

        public class FanucRefContext
        {
            public FanucRefContext(Machine _Machine)
            {
                FanucMachine = new FanucMachine(_Machine);
            }

            public FanucMachine FanucMachine { get; }
        }
    }

    internal class FanucMachine
    {
        private readonly Machine m_Machine;

        public FanucMachine(Machine _Machine)
        {
            m_Machine = _Machine;
        }

        public enum EnumParameterModifiedFlag
        {
            DISABLE_FLAG_MODIFIED,
            ENABLE_FLAG_MODIFIED
        }

        public enum EnumParameterCheckedFlagFromCNC
        {
            DISABLE_FLAG_CHECKED,
            ENABLE_FLAG_CHECKED
        }

        public void SendHandwheelCommand(byte _Command) => m_Machine.HandwheelLightInfos.HandwheelLightStatus.Value = _Command;

        public void SetParameterModifiedFlag(EnumParameterModifiedFlag _Flag)
            => m_Machine.HandwheelLightInfos.HandwheelLightApplyStatus.Value = _Flag == EnumParameterModifiedFlag.ENABLE_FLAG_MODIFIED;

        public void SetParameterCheckedFlag(EnumParameterCheckedFlagFromCNC _Flag)
            => m_Machine.HandwheelLightInfos.HandwheelLightApplyStatus.Value = _Flag == EnumParameterCheckedFlagFromCNC.ENABLE_FLAG_CHECKED;
    }
}

namespace Obnotec.TISIS.TLLogger
{
    internal static class TLLog
    {
        public static void Log(string _Source, string _Message) => Trace.TraceError("{0}: {1}", _Source, _Message);
    }
}

namespace Obnotec.TISIS.Localization
{
    internal static class TranslationProvider
    {
        public static object Translate(string _Key) => LocalizationManager.Translate(_Key, true);
    }
}
