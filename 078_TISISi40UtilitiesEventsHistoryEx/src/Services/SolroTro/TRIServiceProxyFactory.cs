/*
 * Builds WCF client proxies for the ITCService contract, choosing an unsecured binding by service
 * type. BasicHttp gets a streamed BasicHttpBinding; every other type gets a WSHttpBinding. Both
 * bindings use a 5-second receive timeout, bypass the default web proxy, and lift message and
 * reader quotas to int.MaxValue.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.ServiceProxy;

namespace TISIS.i40.Utilities.EventsHistoryExportCLI.Services.SolroTro
{
    public class TRIServiceProxyFactory : ITCServiceProxyFactory
    {
        #region public methods
        /// <summary>
        /// Returns a new channel each call; the ChannelFactory is not kept, so nothing is cached
        /// between proxies.
        /// </summary>
        public ITCService CreateProxy(EnumServiceType _ServiceType, string _Address)
        {
            EndpointAddress endpointAddress = new EndpointAddress(_Address);

            // Only BasicHttp selects the streamed basic binding; every other EnumServiceType
            // value, NetTcp included, falls through to WSHttpBinding.
            var binding = _ServiceType == EnumServiceType.BasicHttp ? (Binding) new BasicHttpBinding
            {
                TransferMode = TransferMode.Streamed,
                Security =
                {
                    Transport =
                    {
                        ClientCredentialType = HttpClientCredentialType.None
                    },
                    Mode = BasicHttpSecurityMode.None
                },
                ReceiveTimeout = TimeSpan.FromSeconds(5),
                BypassProxyOnLocal = true,
                UseDefaultWebProxy = false,
                MaxReceivedMessageSize = 2147483647,
                ReaderQuotas =
                {
                    MaxStringContentLength = int.MaxValue,
                    MaxDepth = int.MaxValue,
                    MaxArrayLength = int.MaxValue
                }
            } : new WSHttpBinding
            {
                TransactionFlow = false,
                Security =
                {
                    Transport =
                    {
                        ClientCredentialType = HttpClientCredentialType.None
                    },

                    Mode = SecurityMode.None
                },
                ReceiveTimeout = TimeSpan.FromSeconds(5),
                BypassProxyOnLocal = true,
                UseDefaultWebProxy = false,
                MaxReceivedMessageSize = 2147483647,
                ReaderQuotas =
                {
                    MaxStringContentLength = int.MaxValue,
                    MaxDepth = int.MaxValue,
                    MaxArrayLength = int.MaxValue
                }
            };

            return new ChannelFactory<ITCService>(binding, endpointAddress).CreateChannel();
        }
        #endregion public methods
    }
}
