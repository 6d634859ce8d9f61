/*
 * Builds a WCF client channel to the features service over HTTPS, which the tracker's Open uses as
 * its proxy. Any failure while building the binding or the channel is printed to the console and
 * yields null instead of an exception, so the caller has to cope with a null proxy.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using SolroTro.ServiceInterface;
using ObnotecFeaturesServiceInterface.ServiceProxy;
using ObnotecFeaturesServiceInterface;

namespace Obnotec.TISIS.FeaturesLogger
{
    /// <summary>
    /// @inherit
    /// </summary>
    public class ObnotecFeatureServiceProxyFactory : IObnotecFeaturesServiceProxyFactory
    {
        /// <summary>
        /// @inherit
        /// </summary>
        public IObnotecFeaturesService CreateProxy(EnumServiceType _ServiceType, string _Address)
        {
            // Transport security mode requires an https address. The binding sends no client
            // credentials, sets a 5-second receive timeout, and raises the message size and reader
            // quotas to Int32.MaxValue (2147483647) so large replies are not rejected.
            try
            {
                // Define the endpoint address
                EndpointAddress address = new EndpointAddress(_Address);

                // Define that we will use a BasicHttpBinding with SSL
                BasicHttpBinding binding = new BasicHttpBinding
                {
                    // Define SSL
                    Security =
                    {
                        Mode = BasicHttpSecurityMode.Transport,
                        Transport =
                        {
                            ClientCredentialType = HttpClientCredentialType.None
                        }
                    },
                    // Set timeout
                    ReceiveTimeout = TimeSpan.FromSeconds(5),
                    // Fix payload
                    MaxReceivedMessageSize = 2147483647,
                    ReaderQuotas =
                    {
                        MaxStringContentLength = Int32.MaxValue,
                        MaxDepth = Int32.MaxValue,
                        MaxArrayLength = Int32.MaxValue
                    }
                };

                // Create the channel factory
                ChannelFactory<IObnotecFeaturesService> cf = new ChannelFactory<IObnotecFeaturesService>(binding, address);
                return cf.CreateChannel();
            }
            catch(Exception e)
            {
                // Only the message is written. The exception is not rethrown, and the method falls
                // through to return null.
                Console.WriteLine(e.Message);
            }

            return null;
        }
    }
}
