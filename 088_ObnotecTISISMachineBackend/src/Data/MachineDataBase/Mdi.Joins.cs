using System.Collections.Generic;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;
using TISIS.MachineBackend.Access.DataAccess;
using Obnotec.TISIS.MachineBackend.Wrapper;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    // Names under which the MDI management reads and drives the machine: the option bits of the
    // CNC, its mode, the cycle, alarm and feed hold signals (CNC variables of the same names or the
    // values of CncInfos) and the MDI command of a path.

    public partial class Machine
    {
        private MachineVariables _Variables;

        public MachineVariables Variables => _Variables ??= new MachineVariables(this);

        /// <summary>Writes the command to the MDI program of the path; empty when done.</summary>
        public string ExecuteCommand(string _Command, short _PathNumber)
        {
            CncDataAccessService.SetPath(_PathNumber);
            short result = FocasWrapper.cnc_wrmdiprog(CncDataAccessService.GetFocasConnectionHandle(), (short)_Command.Length, _Command.ToCharArray());
            return result == 0 ? "" : result.ToString();
        }
    }

    /// <summary>The machine's signals the MDI management reads.</summary>
    public class MachineVariables
    {
        private readonly Machine m_Machine;
        private SingleValueData<int> _AssemblyOption;
        private SingleValueData<bool> _Alarm;
        private SingleValueData<bool> _FeedHold;
        private SingleValueData<bool> _MdiProgramLoaded;

        public MachineVariables(Machine _Machine)
        {
            m_Machine = _Machine;
        }

        /// <summary>Option bits of the CNC.</summary>
        public SingleValueData<int> AssemblyOption => _AssemblyOption ??= new SingleValueData<int>(nameof(AssemblyOption), MachineConstants.GetAlways);

        public SingleValueData<bool> Alarm => _Alarm ??= new SingleValueData<bool>("AlarmPresent", MachineConstants.GetAlways);

        public SingleValueData<bool> FeedHold => _FeedHold ??= new SingleValueData<bool>(nameof(FeedHold), MachineConstants.GetAlways);

        public SingleValueData<bool> MdiProgramLoaded => _MdiProgramLoaded ??= new SingleValueData<bool>(nameof(MdiProgramLoaded), MachineConstants.GetAlways);

        public PooledSingleValueData<bool> CycleRunning => m_Machine.CncInfos.CycleRun;

        /// <summary>Mode requested from the CNC.</summary>
        public EnumCncMode CncMode
        {
            get => m_Machine.CncInfos.CncModeRequest;
            set => m_Machine.CncInfos.SetCncModeRequest(value);
        }

        public List<PathInfos> Paths => m_Machine.CncInfos.CncPathInfos;
    }

    /// <summary>The connection handle and path of the thread.</summary>
    public static class PowerMateConnection
    {
        public static ushort GetHandle() => CncDataAccessService.GetFocasConnectionHandle();

        public static void SetPath(short _Path) => CncDataAccessService.SetPath(_Path);
    }
}
