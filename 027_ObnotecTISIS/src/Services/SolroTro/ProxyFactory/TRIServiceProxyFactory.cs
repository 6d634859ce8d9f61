/*
 * Creates a WCF client channel for ITCService at a given address. BasicHttp requests get a
 * BasicHttpBinding, and every other service type gets a WSHttpBinding. All security modes, size
 * limits, proxy flags and reader quotas come from the resource reader. Nothing is caught here, so
 * errors from the address, the binding settings or channel creation reach the caller.
 */
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.ServiceProxy;
using System.ServiceModel.Channels;
using System.ServiceModel;
using System;
using Singletons;

namespace Obnotec.TISIS.Services.SolroTro.ProxyFactory {
    public class TRIServiceProxyFactory : ITCServiceProxyFactory {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TRIServiceProxyFactory() {
        }

        /// <summary>
        /// Create a proxy for a specific service type.
        /// </summary>
        /// <param name="_ServiceType">Type of service.</param>
        /// <param name="_Address">Address of the service.</param>
        /// <returns>Service proxy.</returns>
        public ITCService CreateProxy(EnumServiceType _ServiceType, string _Address) {
            // EndpointAddress parses the string as a URI, so a null or malformed address throws
            // before any binding is built.
            EndpointAddress endpointAddress = new EndpointAddress(_Address);
            // Both branches assign this variable, so it is always set before the channel factory
            // uses it.
            Binding binding;

            //Two types of services
            if (_ServiceType == EnumServiceType.BasicHttp) {
                // Build up the basic http binding.
                BasicHttpBinding basicHttpBinding = new BasicHttpBinding();
                // In buffered transfer mode WCF requires MaxBufferSize to equal
                // MaxReceivedMessageSize, so the resource values below have to agree with this
                // setting.
                basicHttpBinding.TransferMode = (TransferMode)ResourceReader.ReadInt32(26092);
                basicHttpBinding.Security.Transport.ClientCredentialType = (HttpClientCredentialType)ResourceReader.ReadInt32(26096);
                basicHttpBinding.Security.Mode = (BasicHttpSecurityMode)ResourceReader.ReadInt32(26100);

                // The limit is read as a double, and Convert.ToInt64 rounds it to the nearest
                // whole number; a value outside the long range throws OverflowException.
                basicHttpBinding.MaxReceivedMessageSize = Convert.ToInt64(ResourceReader.ReadDouble(26104));
                basicHttpBinding.BypassProxyOnLocal = ResourceReader.ReadInt32(26112) != 0;
                basicHttpBinding.UseDefaultWebProxy = ResourceReader.ReadInt32(26116) != 0;
                basicHttpBinding.MaxBufferSize = ResourceReader.ReadInt32(26120);

                // For xmllist retreival.
                basicHttpBinding.ReaderQuotas.MaxArrayLength = ResourceReader.ReadInt32(26124);
                basicHttpBinding.ReaderQuotas.MaxBytesPerRead = ResourceReader.ReadInt32(26128);
                basicHttpBinding.ReaderQuotas.MaxStringContentLength = ResourceReader.ReadInt32(26132);
                // The configured binding is stored through its base type so one factory call
                // serves both branches.
                binding = basicHttpBinding;
            } else {
                // Build up the web service http binding.
                WSHttpBinding webHttpBinding = new WSHttpBinding();
                webHttpBinding.TransactionFlow = ResourceReader.ReadInt32(26136) != 0;
                webHttpBinding.Security.Transport.ClientCredentialType = (HttpClientCredentialType)ResourceReader.ReadInt32(26140);
                // WSHttpBinding uses SecurityMode, not BasicHttpSecurityMode, so the same resource
                // integer would map to a different enum member in each branch.
                webHttpBinding.Security.Mode = (SecurityMode)ResourceReader.ReadInt32(26144);
                webHttpBinding.MaxReceivedMessageSize = Convert.ToInt64(ResourceReader.ReadDouble(26148));
                webHttpBinding.BypassProxyOnLocal = ResourceReader.ReadInt32(26156) != 0;
                webHttpBinding.UseDefaultWebProxy = ResourceReader.ReadInt32(26160) != 0;
                // WSHttpBinding has no MaxBufferSize, so this branch sets the buffer pool size
                // instead, and the int value widens to long.
                webHttpBinding.MaxBufferPoolSize = ResourceReader.ReadInt32(26164);

                // For xmllist retreival.
                webHttpBinding.ReaderQuotas.MaxArrayLength = ResourceReader.ReadInt32(26168);
                webHttpBinding.ReaderQuotas.MaxBytesPerRead = ResourceReader.ReadInt32(26172);
                webHttpBinding.ReaderQuotas.MaxStringContentLength = ResourceReader.ReadInt32(26176);
                binding = webHttpBinding;
            }

            // A new ChannelFactory is built on every call, and only the channel it creates is
            // returned to the caller.
            return new ChannelFactory<ITCService>(binding, endpointAddress).CreateChannel();
        }
    }
}
