/*
 * Keeps finding servers over SSDP until stopped. StartDiscovery builds a ClientAgent on the chosen
 * address and the configured port, hooks its DiscoveryReceived event, and starts a background task
 * that broadcasts a notify request at each polling interval. Each received message is parsed into
 * a TRIServerInfos. The first server per URL is stored and announced through NewServerDetected,
 * while ServerDetected fires for every accepted message. StopDiscovery sets a flag that ends the
 * broadcasting loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using AntiDebugging;
using Discovery.SSDP;
using Discovery.SSDP.Agents;
using Discovery.SSDP.Events;

namespace SolroTro.Client.Discovery
{
    public class TRIContinuousDiscoveryClient
    {
        public enum EnumNetworkingMode
        {
            SingleThreaded,
            MultiThreaded,
        }

        private bool m_bStop = false;

        private List<TRIServerInfos> m_Servers;
        private int m_iPollingTime = 0;
        private string m_sBroadcastAddress;

        private ClientAgent sm_Agent = null;
        private Task sm_discoveryTask = null;

        private EnumNetworkingMode m_NetworkingMode = EnumNetworkingMode.MultiThreaded;

        public TRIContinuousDiscoveryClient(string _BroadcastAddress = "255.255.255.255", EnumNetworkingMode _NetworkingMode= EnumNetworkingMode.MultiThreaded)
        {
            // A configured DiscoverySettings.Address takes priority; the argument is used only
            // when that is null.
            m_sBroadcastAddress = DiscoverySettings.Address ?? _BroadcastAddress;
            m_Servers = new List<TRIServerInfos>();
            m_NetworkingMode = _NetworkingMode;
        }

        public IEnumerable<TRIServerInfos> Servers
        {
            get 
            {
                // Returns a snapshot array, so callers cannot change the stored list.
                return m_Servers.ToArray();
            }
        }

        /// <summary>
        /// _PollingTime is the gap in milliseconds between broadcasts, 30 seconds by default.
        /// </summary>
        public void StartDiscovery(int _PollingTime=30*1000)
        {
            m_iPollingTime = _PollingTime;
            m_bStop = false;

            var sc = new SSDPConfiguration();
            sc.UseMulticast(m_sBroadcastAddress);
            sc.Port = DiscoverySettings.Port;
            sm_Agent = new ClientAgent(sc);

            sm_Agent.DiscoveryReceived += _DiscoveryReceived;

            sm_discoveryTask = new Task(() => _DoDiscoveryFunctor());
            sm_discoveryTask.Start();
        }

        private void _DiscoveryReceived(object sender, DiscoveryReceivedEventArgs args)
        {
            var sIPEndpoint = args.Message.Endpoint.Address.ToString();

            if (sIPEndpoint.Equals(StringConstants.Get(382)))
                return;

            // Name, port and optional machine id come from the endpoint's string form split on
            // '|'. Fewer than two parts or an invalid port drops the message; a third part makes
            // the text after the first '=' the machine id, with 0 when it is missing or
            // unparsable.
            string sToken = args.Message.Endpoint.ToString();
            var tokens = sToken.Split('|');
            if (tokens.Length < 2)
                return;
            var sServerName = tokens[0].Trim();
            var sPort = tokens[1].Trim();
            if (!_IsValidPort(sPort))
                return;

            var sMachineId = 0L;

            if (tokens.Count() > 2)
            {
                var idParts = sToken.Split('=');
                if (idParts.Length < 2 || !long.TryParse(idParts[1].Trim(), out sMachineId))
                    sMachineId = 0;
            }

            var server = new TRIServerInfos(sServerName, "http://" + sIPEndpoint + ":" + sPort, sMachineId);
            if (server != null)
            {
                // Servers are deduplicated by URL, so a repeat from the same address and port
                // raises only ServerDetected, not NewServerDetected.
                if (!m_Servers.Any(x => x.URL.Equals(server.URL)))
                {
                    m_Servers.Add(server);
                    if (NewServerDetected != null)
                    {
                        NewServerDetected(this, new ServerDetectedEventArgs(server));
                    }
                }
            }
            if (server != null)
            {
                if (ServerDetected != null)
                {
                    ServerDetected(this, new ServerDetectedEventArgs(server));
                }
            }
        }

        private static bool _IsValidPort(string _Port)
        {
            int iPort;
            return int.TryParse(_Port, NumberStyles.None, CultureInfo.InvariantCulture, out iPort)
                && iPort >= System.Net.IPEndPoint.MinPort && iPort <= System.Net.IPEndPoint.MaxPort;
        }

        public void StopDiscovery()
        {
            m_bStop = true;
        }

        private void _DoDiscoveryFunctor()
        {
            // DateTime.MinValue makes the first pass broadcast at once. After that the loop wakes
            // every 100 ms, so each broadcast lands within about 100 ms of its interval, and a
            // stop takes effect within about that time.
            DateTime lastDiscoveryTime = DateTime.MinValue;
            while (!m_bStop)
            {
                TimeSpan ts = (DateTime.Now - lastDiscoveryTime);
                if (ts.TotalMilliseconds >= m_iPollingTime)
                {
                    sm_Agent.Broadcast("notify");
                    lastDiscoveryTime = DateTime.Now;
                }

                Thread.Sleep(100);
            }
        }

        public event EventHandler<ServerDetectedEventArgs> NewServerDetected;
        public event EventHandler<ServerDetectedEventArgs> ServerDetected;
    }
}
