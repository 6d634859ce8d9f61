/*
 * Builds a WCF client channel to the features service at a given address, using a basic HTTP
 * binding with transport security and no client credentials. If creating it throws, the message is
 * written to the console and null is returned.
 */
using System;
using System.ServiceModel;
using ObnotecFeaturesServiceInterface;
using ObnotecFeaturesServiceInterface.ServiceProxy;
using SolroTro.ServiceInterface;

namespace ISOTracer.Utilities
{
	public class ObnotecFeatureServiceProxyFactory : IObnotecFeaturesServiceProxyFactory
	{
		public ObnotecFeaturesServiceInterface.IObnotecFeaturesService CreateProxy(EnumServiceType _ServiceType, string _Address)
		{
			try
			{
				EndpointAddress endpointAddress = new EndpointAddress(_Address);
				// Transport security requires an https address. Raising the message size and
				// reader quotas to int.MaxValue keeps large replies from being rejected, while
				// replies are still limited by the 5-second receive timeout.
				ChannelFactory<IObnotecFeaturesService> channelCreator = new ChannelFactory<IObnotecFeaturesService>(new BasicHttpBinding()
				{
					Security = new BasicHttpSecurity() { Mode = BasicHttpSecurityMode.Transport, Transport = new HttpTransportSecurity() { ClientCredentialType = HttpClientCredentialType.None } },
					ReceiveTimeout = TimeSpan.FromSeconds(5),
					MaxReceivedMessageSize = int.MaxValue,
					ReaderQuotas = { MaxStringContentLength = int.MaxValue, MaxDepth = int.MaxValue, MaxArrayLength = int.MaxValue }
				}, endpointAddress);
				// Creating the channel does not contact the server, so an unreachable address
				// shows up on the first service call, not here.
				return channelCreator.CreateChannel();
			}
			catch (Exception _Ex)
			{
				Console.WriteLine(_Ex.Message);
			}
			return null;
		}
	}
}
