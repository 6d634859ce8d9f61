using SolroTro.Client.Discovery;

namespace Obnotec.TISIS.Monitoring
{
    /// <summary>Connecting a machine the user entered by hand (address, port and machine number).</summary>
    public partial class SolroTroDiscoveryService
    {
        /// <summary>
        /// The infos carry the service address as name, the port as URL and the machine number;
        /// the machine is added under the service's URL as a discovered one.
        /// </summary>
        public void TryConnect(TRIServerInfos _Infos)
        {
            this.AddMachine(new TRIServerInfos(_Infos.Name, "http://" + _Infos.Name + ":" + _Infos.URL + "/", _Infos.MachineId));
        }
    }
}
