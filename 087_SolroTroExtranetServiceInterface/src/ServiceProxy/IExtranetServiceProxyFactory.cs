/*
 * Declares a factory that builds a client for the extranet contract from a service type and
 * address.
 */
using System.ServiceModel;
using System.Security.Permissions;

namespace SolroTro.Extranet.ServiceInterface.ServiceProxy
{
    public interface IExtranetServiceProxyFactory
    {
        ISolroTroExtranetService CreateProxy(SolroTro.ServiceInterface.EnumServiceType _ServiceType, string _Address);
    }
}
