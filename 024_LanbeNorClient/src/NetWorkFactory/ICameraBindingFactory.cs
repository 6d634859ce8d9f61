/*
 * Declares a factory that turns endpoint strings into proxies: subscribe and remote services for
 * the main server, and subscribing and remoting proxies from the camera contracts.
 */
using LanbeNor.CameraIService;
using LanbeNor.MainServerIService;

// ReSharper disable once CheckNamespace
namespace LanbeNor.Client.NetWorkFactory
{
    public interface ICameraBindingFactory
    {
        /// <summary>
        /// Subscribe proxies also take an _InstanceContext object, which the remote ones do not.
        /// </summary>
        IMainServerSubscribeService CreateCameraSubscibeService(string _EndpointSubscribe, IMainServerAddrService _InstanceContext);
        IMainServerRemoteService CreateMainServerRemoteService(string _EndpointRemote);
        ISubscribing CreateSubscribingProxy(string _EndpointSubscribe, IPublishing _InstanceContext);
        IRemoting CreateRemotingProxy(string _EndpointRemote);
    }

}
