using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using LanbeNor.CameraIService;
using LanbeNor.Client;
using LanbeNor.Client.Controls.NetWorkFactory;
using LanbeNor.Client.NetWorkFactory;
using LanbeNor.Client.SubCam;
using LanbeNor.DataContracts;
using LanbeNor.MainServerIService;
using Xunit;
using Point = LanbeNor.Client.SubCam.Point;
using Size = LanbeNor.Client.SubCam.Size;

namespace TISIS.Tests
{
    /// <summary>
    /// In-process main server and camera node behind ICameraBindingFactory: records what the
    /// client calls on each channel.
    /// </summary>
    internal sealed class CameraFakeNetwork : ICameraBindingFactory, IMainServerSubscribeService, IMainServerRemoteService
    {
        public readonly List<string> Calls = new List<string>();

        // The subscribers send their stream settings from their own threads: every call is recorded, and read, under a lock.
        private void Record(string _Call) { lock (Calls) Calls.Add(_Call); }

        public string[] CallsMade() { lock (Calls) return Calls.ToArray(); }
        public readonly Dictionary<string, IPublishing> Subscribers = new Dictionary<string, IPublishing>();
        public readonly List<CameraSettingsMessage> LightChanges = new List<CameraSettingsMessage>();
        public IMainServerAddrService MainClient;

        public IMainServerSubscribeService CreateCameraSubscibeService(string _EndpointSubscribe, IMainServerAddrService _InstanceContext)
        {
            MainClient = _InstanceContext;
            Record("main " + _EndpointSubscribe);
            return this;
        }

        public IMainServerRemoteService CreateMainServerRemoteService(string _EndpointRemote)
        {
            Record("remote " + _EndpointRemote);
            return this;
        }

        public ISubscribing CreateSubscribingProxy(string _EndpointSubscribe, IPublishing _InstanceContext)
        {
            return new Node(this, _EndpointSubscribe, _InstanceContext);
        }

        public IRemoting CreateRemotingProxy(string _EndpointRemote)
        {
            return new Node(this, _EndpointRemote, null);
        }

        public void MainServerSubscribe(string _Id) { Record("MainServerSubscribe"); }
        public void MainServerUnsubscribe() { Record("MainServerUnsubscribe"); }
        public void RequestAddressesAndTopics(string _Id) { Record("RequestAddressesAndTopics"); }
        public void RequestTopics(string _Id) { Record("RequestTopics"); }
        public bool PingToMainServer() { return true; }

        private sealed class Node : ISubscribing, IRemoting
        {
            private readonly CameraFakeNetwork m_Network;
            private readonly string m_Address;
            private readonly IPublishing m_Callback;

            public Node(CameraFakeNetwork _Network, string _Address, IPublishing _Callback)
            {
                m_Network = _Network;
                m_Address = _Address;
                m_Callback = _Callback;
            }

            public void Subscribe(string _TopicName)
            {
                m_Network.Record("Subscribe " + _TopicName + " at " + m_Address);
                m_Network.Subscribers[_TopicName] = m_Callback;
            }

            public void UnSubscribe(string _TopicName)
            {
                m_Network.Record("UnSubscribe " + _TopicName);
                m_Network.Subscribers.Remove(_TopicName);
            }

            public void AddStreamSettings(string _TopicName, StreamSettingsMessage _Settings)
            {
                m_Network.Record($"AddStreamSettings {_TopicName} {_Settings.FrameWidth}x{_Settings.FrameHeight}");
            }

            public void ChangeLightState(CameraSettingsMessage _CameraMessage, string _TopicName) { m_Network.LightChanges.Add(_CameraMessage); }
            public void ModifyCameraParam(int _Value, EnumCamParam _CamParam, string _TopicName) { }
        }
    }

    internal sealed class CameraInlineThreading : IThreadingManager
    {
        public void RunOnUIThread(Action _Action) { _Action(); }
    }

    internal sealed class CameraFakeViews : ICameraViewControlFactory
    {
        public readonly List<FrameMessage> Frames = new List<FrameMessage>();

        public ISubscriberControl CreateSubscriberControl(Subscriber _Subscriber) { return new View(this); }
        public IMainClientControl CreateMainClientControl(MainClient _MainClient) { return null; }

        private sealed class View : ISubscriberControl
        {
            private readonly CameraFakeViews m_Views;
            public View(CameraFakeViews _Views) { m_Views = _Views; }
            public void Publish(FrameMessage _Message, string _TopicName) { m_Views.Frames.Add(_Message); }
            public void ChangeCurrentImage() { }
            public void ChangeFilter() { }
            public void Dispose() { }
        }
    }

    public class CameraClientTests
    {
        private static List<Tuple<int, int>> Sizes()
        {
            return new List<Tuple<int, int>> { Tuple.Create(640, 480), Tuple.Create(1280, 960) };
        }

        private static AddrTopicMessage Topics(params string[] _Topics)
        {
            return new AddrTopicMessage
            {
                ClientAddr = "8090/Subscribe",
                MainAddr = "8091/Remote",
                TopicNames = _Topics.ToList(),
                DicTopicNameSizes = _Topics.ToDictionary(t => t, t => Sizes())
            };
        }

        [Fact]
        public void MainClient_ConnectsAndCreatesOneSubscriberPerTopic()
        {
            CameraFakeNetwork lNetwork = new CameraFakeNetwork();
            CameraFakeViews lViews = new CameraFakeViews();
            MainClient lClient = new MainClient("127.0.0.1", new CameraInlineThreading(), lViews, lNetwork);

            lClient.GetAddrAndTopic(Topics("cam1", "cam2"));

            Assert.Equal(new[] { "main net.tcp://127.0.0.1:8080/SubscribeService", "remote net.tcp://127.0.0.1:8081/GetRemoteOperationService", "MainServerSubscribe", "RequestAddressesAndTopics" }, lNetwork.CallsMade().Take(4));
            Assert.Contains(lNetwork.CallsMade(), c => c.StartsWith("Subscribe cam1 at net.tcp://127.0.0.1:809"));
            Assert.Equal(new[] { "1", "2" }, lClient.SubscriberNames);
            Assert.Equal(new[] { "cam1", "cam2" }, lClient.Subscribers.Select(s => s.m_TopicName));

            lNetwork.Subscribers["cam2"].Publish(new FrameMessage { message = new byte[] { 0xFF, 0xD8 } }, "cam2");
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, Assert.Single(lViews.Frames).message);
        }

        [Fact]
        public void MainClient_TopicUpdates_RemoveAndNumberSubscribers()
        {
            CameraFakeNetwork lNetwork = new CameraFakeNetwork();
            MainClient lClient = new MainClient("127.0.0.1", new CameraInlineThreading(), null, lNetwork);
            lClient.GetAddrAndTopic(Topics("A", "B", "C"));

            lClient.GetTopicToRemove(new TopicMessage { TopicName = "B" });
            lClient.GetTopicToAdd(new TopicMessage { TopicName = "D", Sizes = Sizes() });

            Assert.Contains("UnSubscribe B", lNetwork.CallsMade());
            Assert.Equal(new[] { "1", "3", "4" }, lClient.SubscriberNames);
            Assert.Throws<ArgumentException>(() => lClient.GetTopicToAdd(new TopicMessage { TopicName = "D", Sizes = Sizes() }));
            Assert.Equal(new[] { "A", "C", "D" }, lClient.Subscribers.Select(s => s.m_TopicName));
        }

        [Fact]
        public void MainClient_TopicWithoutSizes_Throws()
        {
            MainClient lClient = new MainClient("127.0.0.1", new CameraInlineThreading(), null, new CameraFakeNetwork());
            AddrTopicMessage lMessage = Topics("cam1");
            lMessage.DicTopicNameSizes.Clear();

            Assert.Throws<KeyNotFoundException>(() => lClient.GetAddrAndTopic(lMessage));
        }

        [Fact]
        public void CameraBindingFactory_NetTcpProxyToAbsentServer_FailsToConnect()
        {
            CameraBindingFactory lFactory = new CameraBindingFactory();

            IMainServerRemoteService lRemote = lFactory.CreateMainServerRemoteService("net.tcp://127.0.0.1:1/GetRemoteOperationService");
            ISubscribing lSubscribing = lFactory.CreateSubscribingProxy("net.tcp://127.0.0.1:1/Subscribe", new Subscriber("s", "r", "cam1", Sizes(), null, null));

            Assert.ThrowsAny<CommunicationException>(() => lRemote.PingToMainServer());
            Assert.ThrowsAny<CommunicationException>(() => lSubscribing.Subscribe("cam1"));
        }

        [Fact]
        public void Subscriber_Light_IsSentToCamera()
        {
            CameraFakeNetwork lNetwork = new CameraFakeNetwork();
            Subscriber lSubscriber = Subscriber.MakeSubscriber("net.tcp://127.0.0.1:8090/Subscribe", "net.tcp://127.0.0.1:8091/Remote", "cam1", Sizes(), null, lNetwork);

            lSubscriber.Light = true;

            CameraSettingsMessage lSetting = Assert.Single(lNetwork.LightChanges);
            Assert.True(lSetting.Light);
            Assert.Equal("cam1", lSetting.TopicName);
        }

        [Fact]
        public void Subscriber_Measurement_CalibratesThenNamesRegions()
        {
            Subscriber lSubscriber = new Subscriber("s", "r", "cam1", Sizes(), null, null);
            lSubscriber.FirstPoint = new Point(0, 0);
            lSubscriber.SecondPoint = new Point(30, 40);
            lSubscriber.FirstPointSet = true;
            lSubscriber.SecondPointSet = true;
            lSubscriber.CalibrationMode = true;
            lSubscriber.CalibrationRef = "10";

            lSubscriber.ConfirmCalib();

            Assert.True(lSubscriber.IsCalibrationDone);
            Assert.False(lSubscriber.CalibrationMode);
            Assert.Equal(50.0, lSubscriber.DistRef);

            for (int i = 0; i < 28; i++)
            {
                lSubscriber.AddDrawingPoint(i, 0, new Size(800, 600));
                lSubscriber.AddDrawingPoint(i, 10, new Size(800, 600));
            }

            Assert.Equal(28, lSubscriber.DrawingPointList.Count);
            Assert.Equal("a", lSubscriber.DrawingPointList[0].Index);
            Assert.Equal("ab", lSubscriber.DrawingPointList[27].Index);
            Assert.Equal(10.0, lSubscriber.DrawingPointList[0].SecondPoint.Position.Y);
        }

        [Theory]
        [InlineData("0", true)]
        [InlineData("10", false)]
        public void Subscriber_Calibration_NeedsPositiveReferenceAndCalibrationMode(string _Reference, bool _CalibrationMode)
        {
            Subscriber lSubscriber = new Subscriber("s", "r", "cam1", Sizes(), null, null);
            lSubscriber.FirstPointSet = true;
            lSubscriber.SecondPointSet = true;
            lSubscriber.CalibrationMode = _CalibrationMode;
            lSubscriber.CalibrationRef = _Reference;

            lSubscriber.ConfirmCalib();
            lSubscriber.AddDrawingPoint(1, 1, new Size(800, 600));

            Assert.False(lSubscriber.IsCalibrationDone);
            Assert.Null(lSubscriber.CurrentMeasureObject);
        }

        [Fact]
        public void Subscriber_StreamSettings_FollowLabelsAndRejectBadOnes()
        {
            Subscriber lSubscriber = new Subscriber("s", "r", "cam1", Sizes(), null, null);

            lSubscriber.Resolution = "1280x960";
            lSubscriber.FpsValue = "25";

            Assert.Equal(new[] { "640x480", "1280x960" }, lSubscriber.ResolutionList);
            Assert.Equal(1280, lSubscriber.m_Settings.FrameWidth);
            Assert.Equal(960, lSubscriber.m_Settings.FrameHeight);
            Assert.Equal(25, lSubscriber.m_Settings.FrameRate);
            Assert.Throws<IndexOutOfRangeException>(() => lSubscriber.Resolution = "1280");
            Assert.Throws<FormatException>(() => lSubscriber.FpsValue = "fast");
            Assert.Equal("fast", lSubscriber.FpsValue);
        }
    }
}
