using System;

namespace SolroTro.Client.Discovery
{
    /// <summary>
    /// Where discovery requests go. Address replaces every broadcast address the discovery clients
    /// are given or hold; it points at this machine (127.0.0.1) unless the environment variable
    /// SOLROTRO_DISCOVERY_ADDRESS names another. Set it to null (or that variable to an empty
    /// value) to use the clients' own broadcast addresses on a real network. Port is SSDP's 1900
    /// unless SOLROTRO_DISCOVERY_PORT names another.
    /// </summary>
    public static class DiscoverySettings
    {
        public static string Address { get; set; } = ReadAddress();

        public static int Port { get; set; } = ReadPort();

        private static string ReadAddress()
        {
            string value = Environment.GetEnvironmentVariable("SOLROTRO_DISCOVERY_ADDRESS");
            if (value == null)
            {
                return "127.0.0.1";
            }

            return value.Trim().Length == 0 ? null : value.Trim();
        }

        private static int ReadPort()
        {
            int port;
            return int.TryParse(Environment.GetEnvironmentVariable("SOLROTRO_DISCOVERY_PORT"), out port) ? port : 1900;
        }
    }
}
