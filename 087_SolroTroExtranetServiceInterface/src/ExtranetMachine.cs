using System.Runtime.Serialization;
using SolroTro.ServiceInterface.DataModel;

namespace SolroTro.Extranet.ServiceInterface
{
    /// <summary>
    /// A machine as the extranet lists it: its last known infos and whether it is online.
    /// </summary>
    [DataContract]
    public class ExtranetMachine
    {
        [DataMember]
        public ExtranetMachineInfos MachineInfos { get; set; }

        [DataMember]
        public bool IsOnline { get; set; }
    }

    /// <summary>
    /// Machine infos with the address under which the extranet reaches the machine.
    /// </summary>
    [DataContract]
    public class ExtranetMachineInfos : MachineInfos
    {
        [DataMember]
        public string IpAddress { get; set; }

        [DataMember]
        public int Port { get; set; }
    }
}
