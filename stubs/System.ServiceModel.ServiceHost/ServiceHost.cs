// Stands in for the service side of WCF (ServiceHost, ServiceBehaviorAttribute, InstanceContextMode
// of .NET Framework's System.ServiceModel), which the served System.ServiceModel.* client packages do
// not hold. Only the members the main program calls to host its named-pipe interface. Hosting over
// named pipes works on Windows only, as the real host: Open refuses elsewhere.
using System;
using System.Collections.Generic;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace System.ServiceModel
{
    public enum InstanceContextMode
    {
        Single = 2
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceBehaviorAttribute : Attribute
    {
        public InstanceContextMode InstanceContextMode { get; set; }
    }

    public class ServiceHost : IDisposable
    {
        private readonly List<ServiceEndpoint> m_Endpoints = new List<ServiceEndpoint>();

        public ServiceHost(object singletonInstance, params Uri[] baseAddresses)
        {
            SingletonInstance = singletonInstance ?? throw new ArgumentNullException(nameof(singletonInstance));
            BaseAddresses = baseAddresses;
        }

        public object SingletonInstance { get; }

        public Uri[] BaseAddresses { get; }

        public CommunicationState State { get; private set; } = CommunicationState.Created;

        public ServiceEndpoint AddServiceEndpoint(Type implementedContract, Binding binding, string address)
        {
            var endpoint = new ServiceEndpoint(ContractDescription.GetContract(implementedContract), binding,
                new EndpointAddress(new Uri(BaseAddresses[0], address)));
            m_Endpoints.Add(endpoint);
            return endpoint;
        }

        public void Open()
        {
            throw new PlatformNotSupportedException("Hosting a WCF service over named pipes needs the Windows service host.");
        }

        public void Close()
        {
            State = CommunicationState.Closed;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
