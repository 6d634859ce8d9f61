using SolroTro.ServiceInterface;

namespace ObnotecFeaturesServiceInterface.ServiceProxy
{
    /// <summary>
    /// Builds a client of the features service for the given address using the chosen SOAP version.
    /// </summary>
    public interface IObnotecFeaturesServiceProxyFactory
    {
        IObnotecFeaturesService CreateProxy(EnumServiceType _ServiceType, string _Address);
    }
}
