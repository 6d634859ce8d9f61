using System.Threading.Tasks;
using Obnotec.TISIS.Services.Focas.Configuration;
using Obnotec.TISIS.Services.Focas.Data;
using EnumNCMode = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumNCMode;

namespace Obnotec.TISIS.Services.Focas
{
    /// <summary>
    /// The names the other callers of the controller use: NCControllerService builds it with its
    /// configuration (Initialize), the main view model reads programs through CanReadProgram /
    /// ReadProgramAsync (CheckRecieveReady / GetProgramFromNCAsync), the polling service keeps the
    /// connection state it reads (Settings, m_MachineMode, m_LED, m_ErrorMessage) and
    /// ProgramGetFeature the result of its last connection (sErrorConnectByServer).
    /// </summary>
    public partial class NCController
    {
        /// <summary>Creates the controller of a service with its configuration (the service keeps it).</summary>
        public NCController(NCControllerService _Service, NCConfiguration _Configuration, MainViewModel _MainViewModel)
            : this()
        {
            this.Initialize(_Configuration, _MainViewModel);
        }

        /// <summary>Connection settings read by the polling service (Configuration).</summary>
        internal NCConfiguration Settings
        {
            get { return m_NCConfiguration; }
        }

        /// <summary>Configuration ProgramGetFeature connects with (Configuration).</summary>
        internal NCConfiguration IPAdress
        {
            get { return m_NCConfiguration; }
        }

        /// <summary>Mode read by the polling service (NCMode).</summary>
        internal EnumNCMode m_MachineMode
        {
            get { return NCMode; }
            set { NCMode = value; }
        }

        /// <summary>Lamps of the machine, as last read by the polling service.</summary>
        internal int m_LED;

        /// <summary>First alarm message of the CNC, as last read by the polling service.</summary>
        internal string m_ErrorMessage;

        /// <summary>Result of the last connection to the CNC (0 when connected).</summary>
        internal short sErrorConnectByServer;

        /// <summary>Checks if the program can be read from the NC machine (CheckRecieveReady).</summary>
        public bool CanReadProgram(string _ProgramName, out string _Message)
        {
            return CheckRecieveReady(_ProgramName, out _Message);
        }

        /// <summary>Reads the program from the NC machine (GetProgramFromNCAsync).</summary>
        public Task<string> ReadProgramAsync(string _ProgramName)
        {
            return GetProgramFromNCAsync(_ProgramName);
        }
    }
}

namespace Obnotec.TISIS.Services.Focas
{
    /// <summary>Values ProgramGetFeature and ProgramListFeature read on the controller: not in the source.</summary>
    public partial class NCController
    {
        internal int nModeDNC
        {
            get { throw Features.NCControllerFeatureBase.NotInSource(nameof(nModeDNC)); }
        }

        internal int MaxProgramCount
        {
            get { throw Features.NCControllerFeatureBase.NotInSource(nameof(MaxProgramCount)); }
        }
    }

    /// <summary>
    /// The names the program selection dialog and the pilot views give the program list
    /// (GetNCProgramList) and the communication state (NCState).
    /// </summary>
    public partial class NCController
    {
        public System.Collections.Generic.IEnumerable<NCProgramInfo> GetNCProgramInfoFromController()
        {
            return GetNCProgramList();
        }

        public EnumNCState State
        {
            get { return NCState; }
        }
    }
}
