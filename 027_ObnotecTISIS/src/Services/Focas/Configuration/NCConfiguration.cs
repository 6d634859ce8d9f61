/*
 * Holds the settings for one NC connection: connection type, address, port, timeout, polling
 * interval, and the PMC addresses used to activate programs, read the machine type and ID, and
 * exchange upload requests and validation. Each property passes straight through to its backing
 * field with no validation, so any value is stored as given, including a null address or a zero
 * port.
 */
using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Services.Focas.Configuration
{
    public partial class NCConfiguration
    {
        /// <summary>
        /// Leaves every field at its type's default value; callers fill in the properties
        /// afterwards.
        /// </summary>
        public NCConfiguration() { }

        /// <summary>
        /// This field is internal rather than private, so code in the same assembly can set the
        /// connection type without going through the property. The same holds for m_Timeout and
        /// m_MachineTypeAddress.
        /// </summary>
        internal EnumNCConnectionType m_ConnectionType;
        public EnumNCConnectionType ConnectionType
        {
            get { return m_ConnectionType; }
            set { m_ConnectionType = value; }
        }
        private string m_Address;
        public string Address
        {
            get { return m_Address; }
            set { m_Address = value; }
        }
        private ushort m_Port;
        public ushort Port
        {
            get { return m_Port; }
            set { m_Port = value; }
        }
        internal int m_Timeout;
        public int Timeout
        {
            get { return m_Timeout; }
            set { m_Timeout = value; }
        }
        private int m_PollingInterval;
        public int PollingInterval
        {
            get { return m_PollingInterval; }
            set { m_PollingInterval = value; }
        }
        private PMCAddress m_ActivateProgramNumberAddress;
        public PMCAddress ActivateProgramNumberAddress
        {
            get { return m_ActivateProgramNumberAddress; }
            set { m_ActivateProgramNumberAddress = value; }
        }
        private PMCAddress m_ActivateProgramFlagAddress;
        public PMCAddress ActivateProgramFlagAddress
        {
            get { return m_ActivateProgramFlagAddress; }
            set { m_ActivateProgramFlagAddress = value; }
        }
        internal PMCAddress m_MachineTypeAddress;
        public PMCAddress MachineTypeAddress
        {
            get { return m_MachineTypeAddress; }
            set { m_MachineTypeAddress = value; }
        }
        private PMCAddress m_MachineIDAddress;
        public PMCAddress MachineIDAddress
        {
            get { return m_MachineIDAddress; }
            set { m_MachineIDAddress = value; }
        }
        private PMCAddress m_UploadProgramRequest;
        public PMCAddress UploadProgramRequest
        {
            get { return m_UploadProgramRequest; }
            set { m_UploadProgramRequest = value; }
        }
        private PMCAddress m_UploadProgramValidation;
        public PMCAddress UploadProgramValidation
        {
            get { return m_UploadProgramValidation; }
            set { m_UploadProgramValidation = value; }
        }
    }
}
