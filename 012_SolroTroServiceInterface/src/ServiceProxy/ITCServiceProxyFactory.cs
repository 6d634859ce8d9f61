/*
 * Builds an ITCService client for a given service type and address.
 */
namespace SolroTro.ServiceInterface.ServiceProxy
{
    public interface ITCServiceProxyFactory
    {
        ITCService CreateProxy(EnumServiceType _ServiceType, string _Address);
    }
}
