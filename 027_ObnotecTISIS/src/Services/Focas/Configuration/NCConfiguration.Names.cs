using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Services.Focas.Configuration
{
    /// <summary>
    /// The names the polling service (m_ConnexionPort, m_IPAdress, m_PollingDurationMS,
    /// m_LEDAddress), ProgramGetFeature (ProgramPrepareEjecution, ProgramEjecutionStatus: the
    /// upload request and validation addresses) and NCControllerService (PmcAddress) give the
    /// connection settings.
    /// </summary>
    public partial class NCConfiguration
    {
        internal ushort m_ConnexionPort
        {
            get { return Port; }
        }

        internal string m_IPAdress
        {
            get { return Address; }
        }

        internal int m_PollingDurationMS
        {
            get { return PollingInterval; }
        }

        /// <summary>PMC address of the machine's lamps, read by the polling service.</summary>
        public PMCAddress m_LEDAddress { get; set; }

        public PMCAddress ProgramPrepareEjecution
        {
            get { return UploadProgramRequest; }
            set { UploadProgramRequest = value; }
        }

        public PMCAddress ProgramEjecutionStatus
        {
            get { return UploadProgramValidation; }
            set { UploadProgramValidation = value; }
        }

        /// <summary>PMC address range of the controller set by NCControllerService.</summary>
        public PMCAddress PmcAddress { get; set; }
    }
}
