namespace TISIS.MachineBackend.Access.Data
{
    using Enum;
    using TISIS.MachineBackend.Access.Connection;

    /// <summary>
    /// Define connection informations
    /// </summary>
    public partial class FocasConnectionInformations
    {
        #region Fields

        /// <summary>
        /// Type of connection
        /// </summary>
        private EnumFocasConnectionType connectionType;

        /// <summary>
        /// Ip Address
        /// </summary>
        private string ipAddress;

        /// <summary>
        /// Port number
        /// </summary>
        private ushort portNumber;

        /// <summary>
        /// Timeout in milli-seconds
        /// </summary>
        private int timeout;

        #endregion Fields

        #region Accesseurs

        /// <summary>
        /// Gets or sets Type of connection
        /// </summary>
        public EnumFocasConnectionType ConnectionType
        {
            get => this.connectionType;
            set => this.connectionType = value;
        }

        /// <summary>
        /// Gets or sets Ip Address
        /// </summary>
        public string IpAddress
        {
            get => this.ipAddress;
            set => this.ipAddress = value;
        }

        /// <summary>
        /// Gets or sets Port number
        /// </summary>
        public ushort Port
        {
            // ushort restricts the port to 0 to 65535; the value is not checked here, so 0 is
            // accepted.
            get => this.portNumber;
            set => this.portNumber = value;
        }


        /// <summary>
        /// Gets or sets Timeout in milli-seconds
        /// </summary>
        public int Timeout
        {
            // The value is in milliseconds, so 5000 means five seconds. Negative values and zero
            // are stored without any check.
            get => this.timeout;
            set => this.timeout = value;
        }

        #endregion Accesseurs
    }
}
