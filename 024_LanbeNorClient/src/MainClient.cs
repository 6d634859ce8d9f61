/*
 * Keeps one Subscriber per topic that the main server announces, and keeps several lists,
 * dictionaries and UI-bound observable collections in step with it. The constructor builds the
 * subscribe and remote proxies from the server address, registers a generated client ID and
 * requests addresses and topics. The topic handlers GetAddrAndTopic, GetTopic, GetTopicToAdd and
 * GetTopicToRemove create or close subscribers through AddClient and RemoveClient. A five-second
 * timer pings the remote proxy. After a failed ping it is swapped for a half-second timer that
 * rebuilds both proxies until a ping succeeds, then resubscribes, restores the five-second ping
 * and requests topics again.
 */
namespace LanbeNor.Client
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Timers;

    using LanbeNor.Client.NetWorkFactory;
    using LanbeNor.Client.SubCam;
    using LanbeNor.DataContracts;

    public class MainClient : LanbeNor.MainServerIService.IMainServerAddrService, INotifyPropertyChanged
    {
        readonly IThreadingManager m_ThreadingManager;

        /// <summary>
        /// Source of subscriber display numbers; it only ever grows, so a number freed by a removal
        /// is not handed out again.
        /// </summary>
        int m_LastCreatedClientNumber = 0;
        /// <summary>
        /// Cumulative count of failed pings and reconnect attempts, never reset and only written to
        /// the console.
        /// </summary>
        int m_ReconnectFailCounter = 0;
        /// <summary>
        /// Set when a ping throws and cleared once reconnection succeeds; it decides whether
        /// TryReconnectProxys resubscribes and restores the normal ping timer.
        /// </summary>
        bool m_PingToMainServerWasFail = false;
        Timer m_PingProxyTime;

        string m_CurrentSubscriberName;
        string m_ID;
        string m_ServerAddr;
        string m_MainServerUrl;
        string m_LocalSubscriberUrl;
        string m_MainServerSubscriberUrl;
        string m_MainAddrUrl;

        ObservableCollection<string> m_SubscriberNames;
        ObservableCollection<Subscriber> m_Subscribers;

        /// <summary>
        /// Topic name to display number string; RemoveClient uses it to find which entry to drop
        /// from SubscriberNames.
        /// </summary>
        Dictionary<string, string> m_DicTopicSubNames = new Dictionary<string, string>();
        Dictionary<string, List<Tuple<int, int>>> m_DicTopicNameSizes = new Dictionary<string, List<Tuple<int, int>>>();

        /// <summary>
        /// Same subscribers as m_Clients, keyed by topic; because AddClient uses Add, a topic added
        /// twice throws ArgumentException.
        /// </summary>
        Dictionary<string, Subscriber> m_ClientTopicDic = new Dictionary<string, Subscriber>();

        List<string> m_TopicNames = new List<string>();
        List<Subscriber> m_Clients = new List<Subscriber>();

        ICameraViewControlFactory m_CameraViewControlFactory;

        ICameraBindingFactory m_CameraBindingFactory;

        IMainClientControl m_MainClientControl;

        MainServerIService.IMainServerSubscribeService m_ProxySubscribe;
        MainServerIService.IMainServerRemoteService m_ProxyRemote;

        public event PropertyChangedEventHandler PropertyChanged;

        public MainClient(string _ServerAddr, IThreadingManager _ThreadingManager, ICameraViewControlFactory _CameraViewControlFactory, ICameraBindingFactory _CameraBindingFactory)
        {
            // These localhost values are overwritten below before any proxy is built.
            m_MainServerUrl = "http://localhost:8081";
            m_MainServerSubscriberUrl = "http://localhost:8080";

            m_CameraViewControlFactory = _CameraViewControlFactory;

            if (m_CameraViewControlFactory != null)
            {
                m_MainClientControl = m_CameraViewControlFactory.CreateMainClientControl(this);
            }

            m_CameraBindingFactory = _CameraBindingFactory;

            m_Subscribers = new ObservableCollection<Subscriber>();
            m_SubscriberNames = new ObservableCollection<string>();

            m_ThreadingManager = _ThreadingManager;

            m_ID = $"{Guid.NewGuid()}";
            m_ServerAddr = $"net.tcp://{_ServerAddr}:";
            m_MainServerUrl = m_ServerAddr + "8081/GetRemoteOperationService";
            m_MainServerSubscriberUrl = m_ServerAddr + "8080/SubscribeService";

            // Failures here are swallowed, so an unreachable server at start-up is left to the
            // ping timer started below.
            try
            {
                MakeProxySubscribe();
                MakeProxyRemote();
                SubscribeToMainServer();
                m_ProxyRemote.RequestAddressesAndTopics(m_ID);
            }
            catch (Exception ex)
            {

            }

            // Elapsed handlers run on thread-pool threads, not the caller's thread.
            m_PingProxyTime = new Timer(5000);
            m_PingProxyTime.AutoReset = (true);
            m_PingProxyTime.Elapsed += this.PingToMainServer;
            m_PingProxyTime.Start();
        }
        public IThreadingManager ThreadingManager => m_ThreadingManager;

        void SubscribeToMainServer()
        {
            try
            {
                // Registers m_ID with the server; an exception is ignored, so the caller cannot
                // tell whether the registration worked.
                m_ProxySubscribe.MainServerSubscribe(m_ID);
            }
            catch (Exception ex)
            {

            }
        }

        public void MakeProxySubscribe()
        {
            // With no binding factory the field keeps whatever proxy it held before, possibly
            // null.
            if (m_CameraBindingFactory != null)
                m_ProxySubscribe = m_CameraBindingFactory.CreateCameraSubscibeService(m_MainServerSubscriberUrl, this);
        }

        void MakeProxyRemote()
        {
            if (m_CameraBindingFactory != null)
            {
                m_ProxyRemote = m_CameraBindingFactory.CreateMainServerRemoteService(m_MainServerUrl);
            }
        }

        /// <summary>
        /// Each topic needs an entry in m_DicTopicNameSizes, otherwise the lookup throws
        /// KeyNotFoundException.
        /// </summary>
        public void CreateClients()
        {
            for (int i = 0; i < m_TopicNames.Count; i++)
            {
                string topic = m_TopicNames[i];
                AddClient(topic, m_DicTopicNameSizes[topic]);
            }
        }

        public void GetAddrAndTopic(AddrTopicMessage _Message)
        {
            m_LocalSubscriberUrl = m_ServerAddr + _Message.ClientAddr;
            m_MainAddrUrl = m_ServerAddr + _Message.MainAddr;
            m_TopicNames = _Message.TopicNames;
            m_DicTopicNameSizes = _Message.DicTopicNameSizes;
            CreateClients();
        }

        /// <summary>
        /// Reconciles against the new list. With old topics [A,B] and new [B,C], A is removed, B is
        /// unsubscribed, given a fresh proxy and resubscribed, and C is added.
        /// </summary>
        public void GetTopic(AddrTopicMessage _Message)
        {
            List<string> newTopics = new List<string>();
            newTopics = _Message.TopicNames;

            // RemoveClient leaves m_TopicNames unchanged, so indexing it during this loop stays
            // valid.
            for (int i = 0; i < m_TopicNames.Count; i++)
            {
                if (!newTopics.Contains(m_TopicNames[i]))
                {
                    RemoveClient(m_TopicNames[i]);
                }
                else
                {
                    m_ClientTopicDic[m_TopicNames[i]].UnSubscribe();
                    m_ClientTopicDic[m_TopicNames[i]].MakeProxy();
                    m_ClientTopicDic[m_TopicNames[i]].Subscribe();
                }
            }

            for (int i = 0; i < newTopics.Count; i++)
            {
                if (!m_TopicNames.Contains(newTopics[i]))
                {
                    AddClient(newTopics[i], _Message.DicTopicNameSizes[newTopics[i]]);
                }
            }

            // Replaced only after both passes, since the second pass compares against the old
            // list.
            m_TopicNames = _Message.TopicNames;
            m_DicTopicNameSizes = _Message.DicTopicNameSizes;
        }

        /// <summary>
        /// RemoveClient does nothing for an unknown topic; the two Remove results are not used.
        /// </summary>
        public void GetTopicToRemove(TopicMessage _Message)
        {
            RemoveClient(_Message.TopicName);
            bool isRemoved = m_TopicNames.Remove(_Message.TopicName);
            bool isRemvedKey = m_DicTopicNameSizes.Remove(_Message.TopicName);
        }

        /// <summary>
        /// A topic that already exists makes AddClient throw, so the list and dictionary below are
        /// not updated.
        /// </summary>
        public void GetTopicToAdd(TopicMessage _Message)
        {
            AddClient(_Message.TopicName, _Message.Sizes);
            m_TopicNames.Add(_Message.TopicName);
            m_DicTopicNameSizes.Add(_Message.TopicName, _Message.Sizes);;
        }

        public void AddClient(string _TopicName, List<Tuple<int, int>> _Sizes)
        {
            Subscriber subscriber = LanbeNor.Client.SubCam.Subscriber.MakeSubscriber(m_MainAddrUrl, m_LocalSubscriberUrl, _TopicName, _Sizes, m_CameraViewControlFactory, m_CameraBindingFactory);
            m_Clients.Add(subscriber);

            m_ClientTopicDic.Add(_TopicName, subscriber);

            // Display numbers start at "1"; after three creations the next one is "4". The local
            // copy fixes the value the lambda below will see.
            string num = (m_LastCreatedClientNumber + 1).ToString();
            m_LastCreatedClientNumber++;
            m_DicTopicSubNames.Add(_TopicName, num);

            // Both observable collections are changed only through the threading manager's
            // UI-thread dispatch.
            m_ThreadingManager.RunOnUIThread(() => SubscriberNames.Add(num));
            m_ThreadingManager.RunOnUIThread(() => Subscribers.Add(subscriber));
        }

        /// <summary>
        /// Linear search by topic; only the first matching subscriber is closed and removed, then
        /// the method returns.
        /// </summary>
        public void RemoveClient(string _TopicName)
        {
            for (int i = 0; i < m_Clients.Count; i++)
            {
                if (m_Clients[i].m_TopicName == _TopicName)
                {
                    // Copied to a local so that the queued lambda removes this subscriber and not
                    // whatever index i holds after RemoveAt.
                    Subscriber client1 = m_Clients[i];
                    client1.Close();
                    m_ThreadingManager.RunOnUIThread(() => Subscribers.Remove(client1));
                    m_Clients.RemoveAt(i);

                    m_ClientTopicDic.Remove(_TopicName);

                    m_ThreadingManager.RunOnUIThread(() => SubscriberNames.Remove(m_DicTopicSubNames[_TopicName]));

                    bool isRemoved = m_DicTopicSubNames.Remove(_TopicName);
                    return;
                }
            }

        }

        public ObservableCollection<Subscriber> Subscribers
        {
            get => m_Subscribers;
            set { m_Subscribers = value; OnPropertyChanged(); }
        }

        public IMainClientControl MainClientControl
        {
            get => m_MainClientControl;
            set => m_MainClientControl = value;
        }

        public Dictionary<string, string> DictionaryTopicSubNames => m_DicTopicSubNames;

        public Dictionary<string, Subscriber> ClientTopicDic => m_ClientTopicDic;

        public void PingFromMainServer()
        {

        }

        /// <summary>
        /// The boolean result is ignored; only an exception starts reconnection. The five-second
        /// timer is stopped and replaced by a 500 ms timer wired to TryReconnectProxys.
        /// </summary>
        public void PingToMainServer(Object _Source, ElapsedEventArgs _E)
        {
            try
            {
                bool pingResult = m_ProxyRemote.PingToMainServer();
                m_PingProxyTime.Enabled = true;
            }
            catch(Exception ex)
            {
                m_ReconnectFailCounter ++;
                m_PingToMainServerWasFail = true;
                Console.WriteLine("Start Reconnecting( " + m_ReconnectFailCounter.ToString());
                m_PingProxyTime.Stop();
                m_PingProxyTime = new Timer(500);
                m_PingProxyTime.AutoReset = (true);
                m_PingProxyTime.Elapsed += this.TryReconnectProxys;
                m_PingProxyTime.Start();
            }
        }

        /// <summary>
        /// Rebuilds both proxies on each tick before pinging, and treats a false ping result like
        /// an exception.
        /// </summary>
        public void TryReconnectProxys(Object _Source, ElapsedEventArgs _E)
        {
            MakeProxyRemote();
            MakeProxySubscribe();
            try
            {
                if (!m_ProxyRemote.PingToMainServer())
                {
                    throw new Exception("Stil Wrong");
                }
                else
                {
                    // Stops further reconnect ticks from this timer whether or not the client then
                    // resubscribes.
                    m_PingProxyTime.Enabled = false;

                    if (m_PingToMainServerWasFail)
                    {
                        Console.WriteLine("Found main server");
                        m_PingToMainServerWasFail = false;
                        SubscribeToMainServer();
                        m_PingProxyTime.Stop();
                        // A new timer is created rather than the existing one being rewired,
                        // because the existing timer's Elapsed still points at TryReconnectProxys.
                        m_PingProxyTime = new Timer(5000);
                        m_PingProxyTime.AutoReset = (true);
                        m_PingProxyTime.Elapsed += this.PingToMainServer;
                        m_PingProxyTime.Start();
                        m_ProxyRemote.RequestTopics(m_ID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Continues the count started by PingToMainServer.
                m_ReconnectFailCounter++;
                m_PingProxyTime.Enabled = false;
                Console.WriteLine("Wating Reconnecting( " + m_ReconnectFailCounter.ToString());
            }
        }

        public string CurrentSubscriberName
        {
            get => m_CurrentSubscriberName;
            set { m_CurrentSubscriberName = value; OnPropertyChanged(); }
        }

        public ObservableCollection<string> SubscriberNames
        {
            get => m_SubscriberNames;
            set { m_SubscriberNames = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// CallerMemberName supplies the calling property, so setting CurrentSubscriberName raises
        /// PropertyChanged with "CurrentSubscriberName".
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
}
