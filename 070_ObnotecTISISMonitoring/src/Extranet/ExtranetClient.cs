using System;
using System.Collections.Generic;
using SolroTro.Extranet.ServiceInterface;
using SolroTro.Extranet.ServiceInterface.ServiceProxy;
using SolroTro.ServiceInterface;

namespace SolroTro.Extranet.Client
{
    /// <summary>
    /// Client of the extranet service (087's ISolroTroExtranetService). The service address is the
    /// setting SOLROTRO_EXTRANET_ADDRESS (environment); without it the endpoint is looked for on
    /// this machine (http://127.0.0.1/ followed by the endpoint name).
    /// </summary>
    public class ExtranetClient
    {
        private ISolroTroExtranetService m_Proxy;

        public static string GetServiceAddress(string _EndpointName)
        {
            string address = Environment.GetEnvironmentVariable("SOLROTRO_EXTRANET_ADDRESS");
            return string.IsNullOrWhiteSpace(address) ? "http://127.0.0.1/" + _EndpointName : address.Trim();
        }

        public void ConfigureClient(string _EndpointName, IExtranetServiceProxyFactory _ProxyFactory, EnumServiceType _ServiceType)
        {
            m_Proxy = _ProxyFactory.CreateProxy(_ServiceType, GetServiceAddress(_EndpointName));
        }

        public bool IsAuthTokenValid(string _AuthToken)
        {
            return m_Proxy.CheckCredentials(_AuthToken);
        }

        public List<ExtranetMachine> GetMachineList(string _AuthToken)
        {
            return m_Proxy.GetMachines(_AuthToken).Result;
        }
    }
}
