// The machine state the main program's ribbon and machine plant tile (027) read from a monitored
// machine: derived from the last machine information the polling read (CurrentMachineInfos) and the
// connection state.
using System.Linq;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>Kind of state a monitored machine is in.</summary>
    public enum StatusCodeEnum
    {
        Unknown = 0,
        LinkFailure = 1,
        Ready = 2,
        Production = 3,
        Failure = 4
    }

    /// <summary>The state of a monitored machine at one moment.</summary>
    public class TRIMachineStatus
    {
        public TRIMachineStatus(StatusCodeEnum _Type, MachineInfos _Infos)
        {
            Type = _Type;
            // Ready: the link answers, the machine is powered, in no emergency and runs no cycle.
            IsReady = _Type == StatusCodeEnum.Ready && _Infos != null && _Infos.IsPowerOn;
            // Programs can be read and written in the edit and memory modes.
            IsProgramReady = IsReady && (_Infos.Mode == MachineInfos.EnumNCMode.Edit || _Infos.Mode == MachineInfos.EnumNCMode.Memory);
            // A part can be prepared while the control answers and is not busy.
            IsPartPreparationReady = IsReady && _Infos.NcState == MachineInfos.EnumNCState.On;
        }

        public StatusCodeEnum Type { get; private set; }

        public bool IsReady { get; private set; }

        public bool IsProgramReady { get; private set; }

        public bool IsPartPreparationReady { get; private set; }
    }

    public partial class TRIMachine
    {
        /// <summary>The machine's current state; with no machine information read yet every readiness is false.</summary>
        public TRIMachineStatus GetMachineStatus()
        {
            return new TRIMachineStatus(GetStatusCode(), CurrentMachineInfos);
        }

        /// <summary>The machine's current state; null while no machine information has been read.</summary>
        public TRIMachineStatus Status
        {
            get { return CurrentMachineInfos == null ? null : GetMachineStatus(); }
        }

        /// <summary>The link to the machine is up.</summary>
        public bool IsOnline
        {
            get { return IsConnected; }
        }

        /// <summary>The machine runs a cycle.</summary>
        public bool IsProduction
        {
            get { return CurrentMachineInfos != null && CurrentMachineInfos.IsCycleRunning; }
        }

        /// <summary>The machine is in emergency or has alarms.</summary>
        public bool IsFailure
        {
            get { return CurrentMachineInfos != null && (CurrentMachineInfos.IsEmergency || (CurrentMachineInfos.Alarms != null && CurrentMachineInfos.Alarms.Any())); }
        }

        /// <summary>Closes the link to the machine's server (Disconnect).</summary>
        public void CloseTRIServer()
        {
            Disconnect();
        }

        private StatusCodeEnum GetStatusCode()
        {
            if (!IsConnected)
                return StatusCodeEnum.LinkFailure;
            if (CurrentMachineInfos == null)
                return StatusCodeEnum.Unknown;
            if (IsFailure)
                return StatusCodeEnum.Failure;
            if (IsProduction)
                return StatusCodeEnum.Production;
            return StatusCodeEnum.Ready;
        }
    }
}
