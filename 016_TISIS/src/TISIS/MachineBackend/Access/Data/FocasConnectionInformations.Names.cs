namespace TISIS.MachineBackend.Access.Data
{
    using System.Xml.Serialization;
    using TISIS.MachineBackend.Access.Connection;

    /// <summary>
    ///     Names under which the connection service reads the Focas connection settings.
    /// </summary>
    public partial class FocasConnectionInformations
    {
        /// <summary>
        ///     True when the CNC is reached over Ethernet (IP address, port and timeout are used).
        /// </summary>
        [XmlIgnore]
        public bool LocalConfiguration => this.ConnectionType == EnumFocasConnectionType.Ethernet;

        [XmlIgnore]
        public string IpAdress => this.IpAddress;

        [XmlIgnore]
        public ushort PortNumber => this.Port;

        [XmlIgnore]
        public int TimeOut => this.Timeout;
    }
}
