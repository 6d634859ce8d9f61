// Stand-in for Discovery.SSDP.SSDPConfiguration (library not served): where an agent sends its
// searches. The address is whatever the caller names; nothing here picks one of its own.
using System;

namespace Discovery.SSDP
{
    public class SSDPConfiguration
    {
        /// <summary>SSDP's port, 1900, unless set otherwise.</summary>
        public int Port { get; set; } = 1900;

        public string MulticastAddress { get; private set; }

        public void UseMulticast(string _Address)
        {
            MulticastAddress = _Address;
        }
    }
}
