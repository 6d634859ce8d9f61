using System.Collections.Generic;
using TISIS.MachineBackend.Access.DataAccess;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    // Names under which the CNC parameter editor (CncParameterManagerBase) reads the machine: its
    // CNC information, the paths with their axes and spindles and the FOCAS numbers of these.

    public partial class Machine
    {
        public CncInfos MachineInfo => CncInfos;

        /// <summary>The CNC information, whose main path the axis parameters are written for.</summary>
        public CncInfos GetAxisDatas() => CncInfos;
    }

    public partial class CncInfos
    {
        public List<PathInfos> PathInfos => CncPathInfos;

        /// <summary>Path selected on the CNC connection of the thread.</summary>
        public short MainPath => CncDataAccessService.GetPath(CncDataAccessService.GetFocasConnectionHandle());

        public short Convert2NumCNC() => MainPath;

        public Machine.MachineSettingsInfo Configuration => Machine.Configuration;
    }

    public partial class Machine
    {
        public partial class MachineSettingsInfo
        {
            /// <summary>The polled values of the machine are refreshed.</summary>
            public bool RefreshEnabled { get; set; }
        }
    }

    public partial class PathInfos
    {
        public int Path => Number;
        public List<AxisInfos> AxesInfos => CncPathAxisInfos;
        public List<SpindleInfos> SpindlesInfos => CncPathSpindleInfos;
    }

    public partial class AxisInfos
    {
        public int FocasAxisNumber => AxisNumber;
        public int FocasPath => Path.Number;
    }

    public partial class SpindleInfos
    {
        public int FocasSpindleNumber => SpindleNumber;
        public int FocasPath => Path.Number;
    }
}
