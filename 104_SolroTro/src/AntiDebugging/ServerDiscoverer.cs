/*
 * Finds servers on the local network with one timed UDP exchange. It sends a request tagged with a
 * fresh Guid, binds a listener to the local address and port that the send used, and collects
 * replies until the timeout runs out. It keeps one reply per sender address, and parses into
 * TRIServerInfos only the replies that ServerInfoParser.MatchesMachineId ties to this request.
 * Every exception is swallowed, so a call returns whatever servers were found, possibly none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

using SolroTro.Client.Discovery;

namespace AntiDebugging
{
    class ServerDiscoverer
    {
        private List<TRIServerInfos> m_Servers;
        /// <summary>
        /// Default listening window of two seconds; the setter accepts any value without checks.
        /// </summary>
        private long m_TimeoutMilliseconds = 2000;
        public long TimeoutMilliseconds
        {
            get 
            {
                return m_TimeoutMilliseconds;
            }
            set
            {
                m_TimeoutMilliseconds = value;
            }
        }

        public TRIServerInfos [] DiscoverServers()
        {
            // A new id per call lets the parser reject replies that echo some other request's id.
            Guid requestId = Guid.NewGuid();

            m_Servers = new List<TRIServerInfos>();

            IPEndPoint remoteHost = null;

            #region Identification de l'adresse de broadcast
            try
            {
                string sFormat = StringConstants.Get(397);
                string sMessage = string.Format(sFormat, requestId.ToString(), StringConstants.Get(456));
                UdpClient udpClient = new UdpClient();
                byte[] bRequest = Encoding.UTF8.GetBytes(sMessage);
                // Connecting a UDP socket makes the system pick the local address and port for
                // that route. After the send they are read back into remoteHost, and the listener
                // below binds to them once this client is closed.
                udpClient.Connect("1.2.3.4", 1);
                int res = udpClient.Send(bRequest, bRequest.Length);
                remoteHost = (IPEndPoint)udpClient.Client.LocalEndPoint;
                udpClient.Close();
            }
            catch (Exception)
            {
            }
            #endregion

            #region Ecoute et réponse
            try
            {
                //Liste des adresses IP pour lesquelles on trouve une réponse du server broadcast
                Dictionary<IPAddress, string> endpoints = new Dictionary<IPAddress, string>();

                UdpClient udpClientListen = new UdpClient(remoteHost);
                udpClientListen.Client.ReceiveBufferSize = 1024;

                DateTime tstart = DateTime.Now;
                while (true)
                {
                    //On écoute pendant le délai imparti les retours
                    var delt = (DateTime.Now - tstart);
                    // The timeout is checked between receives, and each Receive waits at most for the
                    // time that remains.
                    if (delt.TotalMilliseconds > TimeoutMilliseconds)
                      break;

                    // A timed-out Receive throws and is caught here, so the loop goes back and
                    // rechecks the deadline. A later reply from the same address replaces the
                    // earlier one in endpoints.
                    try
                    {
                        IPEndPoint remoteEndpoint = null;
                        // The remaining time becomes the receive timeout; for example, a 2000 ms
                        // limit with 1500 ms elapsed gives 500. Math.Max keeps it at 1 or more,
                        // because a socket ReceiveTimeout of 0 means wait without limit.
                        udpClientListen.Client.ReceiveTimeout = (int)Math.Max(1, TimeoutMilliseconds - (long)delt.TotalMilliseconds);
                        byte[] reply = udpClientListen.Receive(ref remoteEndpoint);
                        string sReply = Encoding.UTF8.GetString(reply);
                        endpoints[remoteEndpoint.Address] = sReply;
                    }
                    catch (Exception)
                    {
                    }
                }

                foreach (var endpointReply in endpoints)
                {
                    //Réponse de server si ok, contient l'identifiant de la demande
                    if (ServerInfoParser.MatchesMachineId(endpointReply.Value, requestId))
                    {
                        var server = ServerInfoParser.ParseServerInfo(endpointReply.Value, endpointReply.Key.ToString());
                        if (server != null)
                        {
                            m_Servers.Add(server);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            #endregion


            return m_Servers.ToArray();
        }
    }
}
