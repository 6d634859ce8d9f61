/*
 * Finds servers on the local network with one SSDP-style exchange. A search request carrying a
 * fresh identifier is sent over UDP, and replies are collected on the same local port until the
 * time limit passes. Each reply is then checked and parsed by SSDPMessageUtils. The sending and
 * receiving stages are linked only by the local endpoint recorded after the send. Errors in either
 * stage are swallowed, so a search returns whatever servers were gathered, possibly none.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SolroTro.Client.Discovery
{
    /// <summary>
    /// Discovers Obnotec Robot Interface Servers through the network
    /// </summary>
    /// <remarks>
    /// This implementation is based on ssdp (simple service description protocol)
    /// </remarks>
    internal class TRIDiscoveryClient
    {
        /// <summary>
        /// Replaced at the start of every search, and each call returns a copy made by ToArray, so
        /// earlier results are not changed by later searches.
        /// </summary>
        private List<TRIServerInfos> m_Servers;

        /// <summary>
        /// Time in milliseconds to wait for answers from Obnotec robot interface servers
        /// </summary>
        public Int64 TimeOut
        {
            get
            {
                return m_TimeOut;
            }
            set
            {
                m_TimeOut = value;
            }
        }

        /// <summary>
        /// Compared against the total time spent receiving, not against the wait for a single
        /// packet.
        /// </summary>
        private Int64 m_TimeOut = 5000; // 5 secs by defaults

        public TRIDiscoveryClient()
        {
        }

        /// <summary>
        /// A new identifier for each call lets the validation step reject replies that belong to
        /// other searches.
        /// </summary>
        public TRIServerInfos[] SearchForServer()
        {
            // Create a broadcast request to find the servers
            var communicationID = Guid.NewGuid();

            m_Servers = new List<TRIServerInfos>();
            IPEndPoint broadcastEndPoint = null;

            try
            {
                // Build request to send broadcast
                var request = ""
                    + "M-SEARCH * HTTP/1.1\r\n"
                    + "S: uuid:" + communicationID + "\r\n"
                    + "HOST: 239.255.255.250:1900\r\n"
                    + "ST: obnotec:triserver\r\n"
                    + "MAN:\"ssdp:discover\"\r\n"
                    + "MX:3\r\n"
                    + "\r\n";

                var udpClient = new UdpClient();
                var data = Encoding.ASCII.GetBytes(request);

                // The broadcast IP adress
                udpClient.Connect(DiscoverySettings.Address ?? "255.255.255.255", DiscoverySettings.Port);
                udpClient.Send(data, data.Length);
                // Records the local port the system picked for the send, so the receiver can
                // listen on it, because replies come back to the sender's address.
                broadcastEndPoint = (IPEndPoint)udpClient.Client.LocalEndPoint;
                udpClient.Close();
            }
            catch (Exception)
            {
            }

            try
            {
                var addressedMessages = new Dictionary<IPAddress, String>();
                var receiverClient = new UdpClient(broadcastEndPoint);
                // The short wait on each receive lets the loop recheck the overall deadline.
                // Because of it, the loop can run up to about 500 ms past TimeOut.
                receiverClient.Client.ReceiveTimeout = 500;

                var dt = DateTime.Now;

                while ((DateTime.Now - dt).TotalMilliseconds <= TimeOut)
                {
                    try
                    {
                        IPEndPoint serverEndPoint = null;
                        var receiveData = receiverClient.Receive(ref serverEndPoint);
                        var receiveBytes = Encoding.ASCII.GetString(receiveData);

                        // Messages are keyed by sender address. A second reply from the same
                        // address makes Add throw, which is caught, so only the first reply from
                        // each address is kept.
                        addressedMessages.Add(serverEndPoint.Address, receiveBytes);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Parsing starts only after collection ends. A reply is added only if it passes
                // validation and yields a non-null record.
                foreach (var messagePair in addressedMessages)
                {
                    if (SSDPMessageUtils.IsSSDPMessageValid(messagePair.Value, communicationID))
                    {
                        var info = SSDPMessageUtils.GetServerInfoFromSSDPMessage(messagePair.Value,
                                                                                 messagePair.Key.ToString());
                        if (info != null)
                            m_Servers.Add(info);
                    }
                }
            }
            catch (Exception)
            {
            }

            return m_Servers.ToArray();
        }
    }
}
