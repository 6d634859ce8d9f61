// Stand-in for Discovery.SSDP.Events.DiscoveryReceivedEventArgs (library not served).
using System;

namespace Discovery.SSDP.Events
{
    public class DiscoveryReceivedEventArgs : EventArgs
    {
        public DiscoveryReceivedEventArgs(SSDPMessage _Message)
        {
            Message = _Message;
        }

        public SSDPMessage Message { get; private set; }
    }
}
