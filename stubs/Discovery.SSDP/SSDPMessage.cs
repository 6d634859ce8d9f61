// Stand-in for the message types of Discovery.SSDP (library not served): an SSDP answer read
// from a datagram, its start line, its headers and the endpoint it names.
using System;
using System.Collections.Generic;
using System.Net;

namespace Discovery.SSDP
{
    public class SSDPMessage
    {
        public string StartLine { get; private set; }

        /// <summary>Header names are kept upper case; the values trimmed.</summary>
        public IDictionary<string, string> Headers { get; private set; }

        public DiscoveryEndpoint Endpoint { get; private set; }

        /// <summary>
        /// Reads "HTTP/1.1 200 OK" followed by "NAME: value" lines. Returns null for anything that
        /// is not an SSDP answer.
        /// </summary>
        public static SSDPMessage Parse(string _Text, IPEndPoint _Sender)
        {
            string[] lines = _Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (lines.Length == 0 || !lines[0].StartsWith("HTTP/1.1 200", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var headers = new Dictionary<string, string>();
            for (int i = 1; i < lines.Length; i++)
            {
                int colon = lines[i].IndexOf(':');
                if (colon > 0)
                {
                    headers[lines[i].Substring(0, colon).Trim().ToUpperInvariant()] = lines[i].Substring(colon + 1).Trim();
                }
            }

            string location;
            headers.TryGetValue("LOCATION", out location);
            return new SSDPMessage
            {
                StartLine = lines[0],
                Headers = headers,
                Endpoint = new DiscoveryEndpoint(_Sender, location)
            };
        }
    }

    /// <summary>
    /// The answering host and the service location it announced (its LOCATION header);
    /// ToString gives the location.
    /// </summary>
    public class DiscoveryEndpoint
    {
        public DiscoveryEndpoint(IPEndPoint _Sender, string _Location)
        {
            Address = _Sender.Address;
            Port = _Sender.Port;
            Location = _Location ?? string.Empty;
        }

        public IPAddress Address { get; private set; }

        public int Port { get; private set; }

        public string Location { get; private set; }

        public override string ToString()
        {
            return Location;
        }
    }
}
