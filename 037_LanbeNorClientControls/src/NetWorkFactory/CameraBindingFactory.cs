/*
 * Builds client proxies for WCF services over net.tcp, with transport security switched off. Each
 * method makes a new NetTcpBinding, raises its message and reader-quota limits to Int32.MaxValue,
 * and returns a channel from a new factory. Two methods return duplex channels that send server
 * callbacks to an object the caller passes in. The other two return plain request channels. No
 * state is shared between calls.
 */
using System;
using LanbeNor.CameraIService;
using System.ServiceModel;
using LanbeNor.Client.NetWorkFactory;
using LanbeNor.MainServerIService;
using LanbeNor.DataContracts;

namespace LanbeNor.Client.Controls.NetWorkFactory
{
   public class CameraBindingFactory : ICameraBindingFactory
    {
       public CameraBindingFactory()
       {
           
       }
       #region ICameraBindingFactory 成员

       /// <summary>
       /// Returns a duplex subscription channel whose callbacks go to the given object, with no
       /// timeout on sending or waiting.
       /// </summary>
       public IMainServerSubscribeService CreateCameraSubscibeService(string _EndpointSubscribe, IMainServerAddrService _InstanceContext)
       {
           EndpointAddress epa;
           NetTcpBinding bind;

           //订阅
           bind = new NetTcpBinding(SecurityMode.None);
           epa = new EndpointAddress(_EndpointSubscribe);

           epa = new EndpointAddress(_EndpointSubscribe);
           // Server-to-client calls on this channel are handled by the wrapped object, so it must
           // stay usable for as long as the subscription lives.
           InstanceContext instanceContext = new InstanceContext(_InstanceContext);

           // Setting both timeouts to TimeSpan.MaxValue stops a quiet subscription or a slow call
           // from faulting the channel on a time limit.
           bind.ReceiveTimeout = TimeSpan.MaxValue;
           bind.SendTimeout = TimeSpan.MaxValue;
           bind.MaxBufferPoolSize = Int32.MaxValue;
           // MaxBufferSize and MaxReceivedMessageSize are kept equal, which buffered net.tcp
           // transfer requires.
           bind.MaxBufferSize = Int32.MaxValue;
           bind.MaxReceivedMessageSize = Int32.MaxValue;
           bind.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
           bind.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;

           // The factory is not kept, and the channel opens itself on its first call.
           IMainServerSubscribeService subscribing = new DuplexChannelFactory<IMainServerSubscribeService>(instanceContext, bind, epa).CreateChannel();
           return subscribing;
       }

       /// <summary>
       /// Same as the subscription setup, but for a one-way-initiated request channel with no
       /// callback object.
       /// </summary>
       public IMainServerRemoteService CreateMainServerRemoteService(string _EndpointRemote)
       {
           EndpointAddress epa;
           NetTcpBinding bind;

           bind = new NetTcpBinding(SecurityMode.None);
           epa = new EndpointAddress(_EndpointRemote);

           //更改连接超时时间
           bind.ReceiveTimeout = TimeSpan.MaxValue;
           bind.SendTimeout = TimeSpan.MaxValue;
           bind.MaxBufferPoolSize = Int32.MaxValue;
           bind.MaxBufferSize = Int32.MaxValue;
           bind.MaxReceivedMessageSize = Int32.MaxValue;
           bind.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
           bind.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;

           IMainServerRemoteService proxy = new ChannelFactory<IMainServerRemoteService>(bind, epa).CreateChannel();
           return proxy;
       }
       public ISubscribing CreateSubscribingProxy(string _EndpointSubscribe, IPublishing _InstanceContext)
       {
           EndpointAddress epa;
           NetTcpBinding bind;

           //订阅
           bind = new NetTcpBinding(SecurityMode.None);
           epa = new EndpointAddress(_EndpointSubscribe);

           epa = new EndpointAddress(_EndpointSubscribe);
           InstanceContext instanceContext = new InstanceContext(_InstanceContext);

           // No timeouts are set here, so the binding defaults apply: one minute to send and ten
           // minutes of receive inactivity.
           bind.MaxBufferPoolSize = Int32.MaxValue;
           bind.MaxBufferSize = Int32.MaxValue;
           bind.MaxReceivedMessageSize = Int32.MaxValue;
           bind.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
           bind.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
           ISubscribing subscribing = new DuplexChannelFactory<ISubscribing>(instanceContext, bind, epa).CreateChannel();
           return subscribing;
       }

       /// <summary>
       /// Request channel with raised size limits and default timeouts.
       /// </summary>
       public IRemoting CreateRemotingProxy(string _EndpointRemote)
       {
           EndpointAddress epa;
           NetTcpBinding bind;

           bind = new NetTcpBinding(SecurityMode.None);
           epa = new EndpointAddress(_EndpointRemote);

           bind.MaxBufferPoolSize = Int32.MaxValue;
           bind.MaxBufferSize = Int32.MaxValue;
           bind.MaxReceivedMessageSize = Int32.MaxValue;
           bind.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
           bind.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;

           IRemoting proxy = new ChannelFactory<IRemoting>(bind, epa).CreateChannel();
           return proxy;
       }

       #endregion
   }
}
