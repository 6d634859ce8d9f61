using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    // Names under which the program transfer (ProgramManagement) reads the machine: its CNC
    // information and paths, the edit and transfer signals exchanged with the PMC (CNC variables
    // of the same names) and the state of the CNC.

    public partial class MachineInfos
    {
        private SingleValueData<bool> _EditRequest;
        private SingleValueData<bool> _EditPending;
        private SingleValueData<bool> _MdiLocked;
        private SingleValueData<bool> _TransferInProgress;
        private SingleValueData<bool> _SequenceNumberEnabled;

        /// <summary>The CNC information built with these machine informations.</summary>
        public CncInfos CncInfos { get; internal set; }

        public List<PathInfos> PathInfos => CncInfos.CncPathInfos;

        public int PathCount => CncInfos.PathCount;

        public SingleValueData<bool> EditRequest => _EditRequest ??= new SingleValueData<bool>(nameof(EditRequest), MachineConstants.GetAlways);
        public SingleValueData<bool> EditPending => _EditPending ??= new SingleValueData<bool>(nameof(EditPending), MachineConstants.GetAlways);
        public SingleValueData<bool> MdiLocked => _MdiLocked ??= new SingleValueData<bool>(nameof(MdiLocked), MachineConstants.GetAlways);
        public SingleValueData<bool> TransferInProgress => _TransferInProgress ??= new SingleValueData<bool>(nameof(TransferInProgress), MachineConstants.GetAlways);
        public SingleValueData<bool> SequenceNumberEnabled => _SequenceNumberEnabled ??= new SingleValueData<bool>(nameof(SequenceNumberEnabled), MachineConstants.GetAlways);

        /// <summary>Maximum number of programs of a channel; the number is not in the source.</summary>
        public int MaxProgramsPerChannel => NotInSource.Value<int>(nameof(MaxProgramsPerChannel));

        /// <summary>Mode requested from the CNC.</summary>
        public EnumCncMode CncMode
        {
            set => CncInfos.SetCncModeRequest(value);
        }

        public CncStatusInfo CncStatus => new CncStatusInfo(CncInfos.Machine);

        public MachineIdentificationInfo MachineIdentification => new MachineIdentificationInfo(MachineTemplateNumber);

        /// <summary>Alarm state of the CNC: alarms are active.</summary>
        public class CncStatusInfo
        {
            private readonly Machine m_Machine;

            public CncStatusInfo(Machine _Machine)
            {
                m_Machine = _Machine;
            }

            public bool IsAlarm => m_Machine.AlarmInfos?.ActiveAlarms?.Any() == true;
        }

        /// <summary>Identification of the machine: its template number.</summary>
        public class MachineIdentificationInfo
        {
            public MachineIdentificationInfo(int _MachineType)
            {
                MachineType = _MachineType;
            }

            public int MachineType { get; }
        }
    }

    public partial class PathInfos
    {
        private SingleValueData<bool> _Protection;
        private SingleValueData<bool> _ProgramTransferred;

        /// <summary>Protection of the programs 9000 to 9999 (NE9) of the path.</summary>
        public SingleValueData<bool> Protection => _Protection ??= new SingleValueData<bool>("CncPathProtection", MachineConstants.GetAlways, Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

        /// <summary>A PTO program has been transferred to the path.</summary>
        public SingleValueData<bool> ProgramTransferred => _ProgramTransferred ??= new SingleValueData<bool>("CncPathProgramTransferred", MachineConstants.GetAlways, Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

        /// <summary>Number of programs of the package that go to the path.</summary>
        public ProgramDistributionInfo ProgramDistribution { get; } = new ProgramDistributionInfo();

        public class ProgramDistributionInfo
        {
            public short Count { get; set; }
        }
    }
}
