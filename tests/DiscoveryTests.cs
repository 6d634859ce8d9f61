using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using SolroTro.Client.Discovery;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// Discovery on loopback only: DiscoverySettings points the search at 127.0.0.1 and at the
    /// port of a responder started by the test.
    /// </summary>
    [Collection("SolroTro discovery")]
    public class SolroTroDiscoveryTests
    {
        /// <summary>
        /// Answers one search on 127.0.0.1 with the reply built from the search's uuid, after the
        /// short delay an SSDP responder waits before answering.
        /// </summary>
        private static Task<string> RespondOnce(UdpClient _Responder, Func<string, string> _Reply)
        {
            return Task.Run(() =>
            {
                IPEndPoint client = null;
                string request = Encoding.ASCII.GetString(_Responder.Receive(ref client));
                string uuid = null;
                foreach (string line in request.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (line.StartsWith("S: uuid:"))
                    {
                        uuid = line.Substring("S: uuid:".Length);
                    }
                }
                Thread.Sleep(300);
                byte[] reply = Encoding.ASCII.GetBytes(_Reply(uuid));
                _Responder.Send(reply, reply.Length, client);
                return request;
            });
        }

        private static TRIServerInfos[] Search(Func<string, string> _Reply, out string _Request)
        {
            using (var responder = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                responder.Client.ReceiveTimeout = 5000;
                DiscoverySettings.Address = "127.0.0.1";
                DiscoverySettings.Port = ((IPEndPoint)responder.Client.LocalEndPoint).Port;
                Task<string> answered = RespondOnce(responder, _Reply);

                TRIServerInfos[] servers = new TRIDiscoveryClient { TimeOut = 1200 }.SearchForServer();

                _Request = answered.Result;
                return servers;
            }
        }

        [Fact]
        public void SearchForServer_FindsTheServerAnsweringOnLoopback()
        {
            string request;
            TRIServerInfos[] servers = Search(uuid => "HTTP/1.1 200 OK\r\nS: uuid:" + uuid + "\r\nST: obnotec:triserver\r\nAL: DECO-7:8733\r\n\r\n", out request);

            Assert.StartsWith("M-SEARCH * HTTP/1.1\r\n", request);
            Assert.Contains("ST: obnotec:triserver\r\n", request);
            TRIServerInfos server = Assert.Single(servers);
            Assert.Equal("DECO-7", server.Name);
            Assert.Equal("http://127.0.0.1:8733", server.URL);
        }

        [Theory]
        [InlineData("HTTP/1.1 200 OK\r\nS: uuid:00000000-0000-0000-0000-000000000000\r\nST: obnotec:triserver\r\nAL: Other:8733\r\n\r\n")]
        [InlineData("HTTP/1.1 200 OK\r\nS: uuid:{0}\r\nST: upnp:rootdevice\r\nAL: Printer:80\r\n\r\n")]
        [InlineData("HTTP/1.1 200 OK\r\nS: uuid:{0}\r\nAL: NoType:8733\r\n\r\n")]
        [InlineData("HTTP/1.1 200 OK\r\nS: uuid:{0}\r\nST: obnotec:triserver\r\n\r\n")]
        public void SearchForServer_IgnoresAnswersThatAreNotForThisSearch(string _Reply)
        {
            string request;
            TRIServerInfos[] servers = Search(uuid => _Reply.Replace("{0}", uuid), out request);

            Assert.Empty(servers);
        }
    }
}

namespace TISIS.Tests
{
    using System.Collections.Generic;
    using System.Reflection;
    using SolroTro.Client;
    using SolroTro.ServiceInterface;
    using SolroTro.ServiceInterface.DataModel;
    using SolroTro.ServiceInterface.ServiceProxy;

    public class SolroTroClientTests
    {
        /// <summary>
        /// In-process ITCService answering from a table of operation results and recording the
        /// calls it gets.
        /// </summary>
        public class MachineServer : DispatchProxy
        {
            public Dictionary<string, Func<object[], object>> Answers = new Dictionary<string, Func<object[], object>>();
            public List<string> Calls = new List<string>();

            protected override object Invoke(MethodInfo _Method, object[] _Args)
            {
                Calls.Add(_Method.Name + "(" + string.Join(",", _Args) + ")");
                return Answers[_Method.Name](_Args);
            }
        }

        private class ProxyFactory : ITCServiceProxyFactory
        {
            public ITCService Service;
            public string Address;

            public ITCService CreateProxy(EnumServiceType _ServiceType, string _Address)
            {
                Address = _Address;
                return Service;
            }
        }

        private static ITCService Server(long _Version, out MachineServer _Recorder)
        {
            ITCService service = DispatchProxy.Create<ITCService, MachineServer>();
            _Recorder = (MachineServer)(object)service;
            _Recorder.Answers["GetServiceVersion"] = a => _Version;
            return service;
        }

        [Fact]
        public void TRIClient_OpensTheServerAndPagesThroughItsHistory()
        {
            MachineServer recorder;
            var factory = new ProxyFactory { Service = Server(3, out recorder) };
            recorder.Answers["GetHistoryElementsByBatch"] = a => new HistoryElementList { new MachineEvent { EventId = MachineEvent.EnumEventId.PartCount, Message = "12", TimeStamp = 5 } };
            var client = new TRIClient();

            client.Open("http://127.0.0.1:8733", factory, EnumServiceType.NetTcp);
            List<IHistoryElement> history = client.GetHistoryElements(10, 20);

            Assert.Equal("http://127.0.0.1:8733", factory.Address);
            Assert.Equal(new[] { "GetServiceVersion()", "GetHistoryElementsByBatch(10,20)" }, recorder.Calls);
            Assert.Equal("12", Assert.Single(history).Message);
        }

        [Fact]
        public void TRIClient_RefusesAServerOlderThanItsContract()
        {
            MachineServer recorder;
            var factory = new ProxyFactory { Service = Server(-1, out recorder) };

            Assert.Throws<SolroTroCompatibilityException>(() => TRIClient.CreateReference().Connect("http://127.0.0.1:8733", factory, EnumServiceType.BasicHttp));
        }
    }
}
