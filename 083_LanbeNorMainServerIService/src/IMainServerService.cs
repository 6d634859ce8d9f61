/*
 * Defines WCF duplex contracts for a main server. A subscriber calls MainServerSubscribe or
 * MainServerUnsubscribe and is called back through IMainServerAddrService with addresses, topics
 * and pings. A declaring party calls MainServerDeclare or MainServerUndeclare and is called back
 * through IMainServerRemoteService to answer address, topic and ping requests.
 */
using System.ServiceModel;

using LanbeNor.DataContracts;

namespace LanbeNor.MainServerIService
{
    [ServiceContract(CallbackContract = typeof(IMainServerAddrService))]
    public interface IMainServerSubscribeService
    {
        [OperationContract]
        void MainServerSubscribe(string _Id);
        [OperationContract]
        void MainServerUnsubscribe();
    }

    [ServiceContract(CallbackContract = typeof(IMainServerRemoteService))]
    public interface IMainServerDeclareService
    {
        [OperationContract]
        void MainServerDeclare();
        [OperationContract]
        void MainServerUndeclare();
    }

    [ServiceContract]
    public interface IMainServerAddrService
    {
        /// <summary>
        /// One-way, so the sender continues without waiting for the subscriber to handle the
        /// message.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetAddrAndTopic(AddrTopicMessage _Message);

        [OperationContract(IsOneWay = true)]
        void GetTopic(AddrTopicMessage _Message);

        [OperationContract(IsInitiating = true)]
        void GetTopicToRemove(TopicMessage _Message);

        [OperationContract(IsInitiating = true)]
        void GetTopicToAdd(TopicMessage _Message);

        [OperationContract(IsInitiating = true)]
        void PingFromMainServer();
    }

    [ServiceContract]
    public interface IMainServerRemoteService
    {
        /// <summary>
        /// The request carries only an id, and no reply comes back on this call.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RequestAddressesAndTopics(string _Id);
        [OperationContract(IsOneWay = true)]
        void RequestTopics(string _Id);
        /// <summary>
        /// Request-reply, so the caller blocks until the bool result arrives.
        /// </summary>
        [OperationContract(IsOneWay = false)]
        bool PingToMainServer();
    }
}
