/*
 * Builds a client channel to the machine service at a given address, choosing an HTTP binding by
 * service type. Both binding choices turn security off and skip the system proxy. Both also set a
 * 5-second receive timeout and raise the message size and reader quotas to Int32.MaxValue,
 * 2147483647.
 */
namespace Obnotec.TISIS.Services.SolroTro.ProxyFactory
{
  using System;
  using System.ServiceModel;
  using System.ServiceModel.Channels;

  using global::SolroTro.ServiceInterface;
  using global::SolroTro.ServiceInterface.ServiceProxy;

  /// <summary>
  ///  Proxy Factory creating WCF channels to the machine service
  /// </summary>
  public class TRIServiceProxyFactory : ITCServiceProxyFactory
  {
    #region ITCServiceProxyFactory Members

    /// <summary>
    /// Each call creates a new ChannelFactory and returns its channel without opening it; WCF opens
    /// it on first use. _Address must be an absolute URI or EndpointAddress throws.
    /// </summary>
    public ITCService CreateProxy(EnumServiceType _ServiceType, string _Address)
    {
      EndpointAddress endpointAddress = new EndpointAddress(_Address);
      Binding binding;
      // Only Basic selects BasicHttpBinding with streamed transfer. Every other type, Wcf
      // included, gets WSHttpBinding with transaction flow off.
      if (_ServiceType == EnumServiceType.Basic)
      {
        binding = new BasicHttpBinding
                    {
                      TransferMode = TransferMode.Streamed,
                      Security =
                      {
                        Transport =
                        {
                          ClientCredentialType =
                            HttpClientCredentialType.None
                        },
                        Mode = BasicHttpSecurityMode.None
                      },
                      ReceiveTimeout = TimeSpan.FromSeconds(5),
                      BypassProxyOnLocal = true,
                      UseDefaultWebProxy = false,
                      MaxReceivedMessageSize = Int32.MaxValue,
                      ReaderQuotas =
                      {
                        MaxStringContentLength =
                          Int32.MaxValue,
                        MaxDepth = Int32.MaxValue,
                        MaxArrayLength = Int32.MaxValue
                      }
                    };
      }
      else
      {
        binding = new WSHttpBinding()
                    {
                      TransactionFlow = false,
                      Security =
                      {
                        Transport =
                        {
                          ClientCredentialType =
                            HttpClientCredentialType.None
                        },
                        Mode = SecurityMode.None
                      },
                      ReceiveTimeout = TimeSpan.FromSeconds(5),
                      BypassProxyOnLocal = true,
                      UseDefaultWebProxy = false,
                      MaxReceivedMessageSize = Int32.MaxValue,
                      ReaderQuotas =
                      {
                        MaxStringContentLength = Int32.MaxValue,
                        MaxDepth = Int32.MaxValue,
                        MaxArrayLength = Int32.MaxValue
                      }
                    };
      }
      // The factory is not kept, so closing the returned channel is left to the caller.
      ITCService itcService = new ChannelFactory<ITCService>(binding, endpointAddress).CreateChannel();
      return itcService;
    }

    #endregion
  }
}
