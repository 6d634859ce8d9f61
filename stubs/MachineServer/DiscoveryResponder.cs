// Stand-in for the discovery answerer of the SolroTro machine server: listens for SSDP M-SEARCH
// datagrams on 127.0.0.1 (port 1900, or the one DiscoverySettings uses) and answers the sender
// with where the machine server is. Two searches exist in SolroTro.Client:
// - TRIDiscoveryClient sends "ST: obnotec:triserver" with "S: uuid:<id>"; the answer echoes S and
//   ST and gives "AL: <name>:<port>".
// - TRIContinuousDiscoveryClient (through Discovery.SSDP's ClientAgent) sends "ST: notify"; the
//   answer gives the service location "<name>|<port>|id=<machine id>" in its LOCATION header.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace MachineServer
{
    public class DiscoveryResponder : IDisposable
    {
        private readonly string m_Name;
        private readonly int m_ServicePort;
        private readonly long m_MachineId;
        private readonly UdpClient m_Socket;

        public DiscoveryResponder(string _Name, int _ServicePort, long _MachineId, int _Port)
        {
            m_Name = _Name;
            m_ServicePort = _ServicePort;
            m_MachineId = _MachineId;
            m_Socket = new UdpClient(new IPEndPoint(IPAddress.Loopback, _Port));
        }

        /// <summary>One line per answered search goes here (Console.Out unless set otherwise).</summary>
        public TextWriter Log { get; set; } = Console.Out;

        public int Port
        {
            get { return ((IPEndPoint)m_Socket.Client.LocalEndPoint).Port; }
        }

        public void Start()
        {
            new Thread(Listen) { IsBackground = true, Name = "Discovery responder" }.Start();
        }

        public void Dispose()
        {
            m_Socket.Close();
        }

        private void Listen()
        {
            while (true)
            {
                IPEndPoint sender = null;
                byte[] datagram;
                try
                {
                    datagram = m_Socket.Receive(ref sender);
                }
                catch (SocketException)
                {
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                string answer = Answer(Encoding.ASCII.GetString(datagram));
                if (answer != null)
                {
                    byte[] data = Encoding.ASCII.GetBytes(answer);
                    m_Socket.Send(data, data.Length, sender);
                    Log.WriteLine("Discovery: answered {0} as {1} (id {2}, port {3})", sender, m_Name, m_MachineId, m_ServicePort);
                }
            }
        }

        /// <summary>
        /// The answer to one datagram, or null when it is not an M-SEARCH.
        /// </summary>
        private string Answer(string _Request)
        {
            string[] lines = _Request.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0 || !lines[0].StartsWith("M-SEARCH", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
                }
            }

            string searchTarget;
            headers.TryGetValue("ST", out searchTarget);

            if (searchTarget == "obnotec:triserver")
            {
                string search;
                headers.TryGetValue("S", out search);
                return "HTTP/1.1 200 OK\r\n"
                    + "S: " + search + "\r\n"
                    + "ST: obnotec:triserver\r\n"
                    + "AL: " + m_Name + ":" + m_ServicePort + "\r\n"
                    + "\r\n";
            }

            return "HTTP/1.1 200 OK\r\n"
                + "ST: " + searchTarget + "\r\n"
                + "LOCATION: " + m_Name + "|" + m_ServicePort + "|id=" + m_MachineId + "\r\n"
                + "\r\n";
        }
    }
}
