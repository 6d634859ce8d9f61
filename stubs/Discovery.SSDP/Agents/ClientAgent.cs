// Stand-in for Discovery.SSDP.Agents.ClientAgent (library not served): sends SSDP searches
// (M-SEARCH) from one UDP socket to the configured address and raises DiscoveryReceived for each
// answer that comes back to that socket.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Discovery.SSDP.Events;

namespace Discovery.SSDP.Agents
{
    public class ClientAgent
    {
        private readonly SSDPConfiguration m_Configuration;
        private readonly object m_Lock = new object();
        private UdpClient m_Socket;
        private Thread m_ReceiveThread;

        public ClientAgent(SSDPConfiguration _Configuration)
        {
            m_Configuration = _Configuration;
        }

        public event EventHandler<DiscoveryReceivedEventArgs> DiscoveryReceived;

        /// <summary>
        /// Sends one search for the given target. The first call opens the socket and starts
        /// listening for answers; handlers run on that listening thread.
        /// </summary>
        public void Broadcast(string _SearchTarget)
        {
            IPAddress address = IPAddress.Parse(m_Configuration.MulticastAddress);
            string request = "M-SEARCH * HTTP/1.1\r\n"
                + "HOST: " + m_Configuration.MulticastAddress + ":" + m_Configuration.Port + "\r\n"
                + "MAN: \"ssdp:discover\"\r\n"
                + "MX: 1\r\n"
                + "ST: " + _SearchTarget + "\r\n"
                + "\r\n";
            byte[] data = Encoding.ASCII.GetBytes(request);

            lock (m_Lock)
            {
                if (m_Socket == null)
                {
                    m_Socket = new UdpClient(new IPEndPoint(IPAddress.Any, 0));
                    m_Socket.EnableBroadcast = true;
                    m_ReceiveThread = new Thread(Receive) { IsBackground = true, Name = "SSDP client agent" };
                    m_ReceiveThread.Start();
                }
            }

            m_Socket.Send(data, data.Length, new IPEndPoint(address, m_Configuration.Port));
        }

        private void Receive()
        {
            while (true)
            {
                IPEndPoint sender = null;
                byte[] answer;
                try
                {
                    answer = m_Socket.Receive(ref sender);
                }
                catch (SocketException)
                {
                    // An ICMP "port unreachable" for an earlier search surfaces here; keep
                    // listening.
                    continue;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }

                SSDPMessage message = SSDPMessage.Parse(Encoding.ASCII.GetString(answer), sender);
                if (message != null)
                {
                    try
                    {
                        DiscoveryReceived?.Invoke(this, new DiscoveryReceivedEventArgs(message));
                    }
                    catch (Exception e)
                    {
                        // A failing handler must not end the listening thread (and with it the
                        // process); its error is shown and the next answer is read.
                        Console.Error.WriteLine("Discovery.SSDP: DiscoveryReceived handler failed: " + e.GetType().Name + ": " + e.Message);
                    }
                }
            }
        }
    }
}
