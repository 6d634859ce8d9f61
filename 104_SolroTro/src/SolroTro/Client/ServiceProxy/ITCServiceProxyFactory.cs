/*
 * Declares a factory contract that builds an ITCService from a chosen service type and address.
 */
using SolroTro.ServiceInterface;

namespace SolroTro.Client.ServiceProxy
{
	public interface ITCServiceProxyFactory
	{
		ITCService CreateProxy(EnumServiceType _ServiceType, string _Address);
	}
}
