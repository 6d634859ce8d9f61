using System.ServiceModel;
using System;
using SolroTro.ServiceInterface;
using SolroTro.Extranet.ServiceInterface.ServiceProxy;
using SolroTro.Extranet.ServiceInterface;
using Singletons;

namespace Obnotec.TISIS.Services.SolroTro.ProxyFactory {
    /// <summary>
    /// Unlike the base factory, this one swallows every creation error and returns null.
    /// </summary>
    public class SolroTroExtranetServiceProxyFactory : IExtranetServiceProxyFactory {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SolroTroExtranetServiceProxyFactory() {
        }

        /// <summary>
        /// Create a proxy for a specific service type.
        /// </summary>
        /// <param name="_ServiceType">Type of service.</param>
        /// <param name="_Address">Address of the service.</param>
        /// <returns>Extranet service proxy, or null when it could not be created.</returns>
        public ISolroTroExtranetService CreateProxy(EnumServiceType _ServiceType, string _Address) {
            // Any exception from address parsing, binding setup or channel creation is caught, so
            // callers must check for null.
            try {
                EndpointAddress endpointAddress = new EndpointAddress(_Address);

                // Build up the basic http binding.
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.Security.Mode = (BasicHttpSecurityMode)ResourceReader.ReadInt32(26060);
                binding.Security.Transport.ClientCredentialType = (HttpClientCredentialType)ResourceReader.ReadInt32(26064);
                // Double resource converted to long; out-of-range values throw and end in the null
                // return.
                binding.MaxReceivedMessageSize = Convert.ToInt64(ResourceReader.ReadDouble(26068));
                // Must match MaxReceivedMessageSize for buffered transfer, otherwise creation
                // fails.
                binding.MaxBufferSize = ResourceReader.ReadInt32(26076);

                // For xmllist retreival.
                binding.ReaderQuotas.MaxArrayLength = ResourceReader.ReadInt32(26080);
                binding.ReaderQuotas.MaxBytesPerRead = ResourceReader.ReadInt32(26084);
                binding.ReaderQuotas.MaxStringContentLength = ResourceReader.ReadInt32(26088);

                // The ChannelFactory is not kept, so only the returned channel can be closed by
                // the caller.
                return new ChannelFactory<ISolroTroExtranetService>(binding, endpointAddress).CreateChannel();
            } catch (Exception innerException) {
                // The failure is only written to the console; nothing is rethrown.
                Console.WriteLine(innerException.Message);
            }

            return null;
        }
    }
}
