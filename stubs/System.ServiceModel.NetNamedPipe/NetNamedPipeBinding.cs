// Stands in for NetNamedPipeBinding and NetNamedPipeSecurityMode of the package
// System.ServiceModel.NetNamedPipe (WCF client over Windows named pipes), which is not served here.
// Compile-only: the binding cannot build a channel, as the real one cannot outside Windows.
using System;
using System.ServiceModel.Channels;

namespace System.ServiceModel
{
    public enum NetNamedPipeSecurityMode
    {
        None,
        Transport
    }

    public class NetNamedPipeBinding : Binding
    {
        public NetNamedPipeBinding()
            : this(NetNamedPipeSecurityMode.Transport)
        {
        }

        public NetNamedPipeBinding(NetNamedPipeSecurityMode securityMode)
        {
            Security = securityMode;
        }

        public NetNamedPipeSecurityMode Security { get; }

        public override string Scheme => "net.pipe";

        public override BindingElementCollection CreateBindingElements()
        {
            throw new PlatformNotSupportedException("NetNamedPipeBinding: named-pipe transport is not available in this build.");
        }
    }
}
