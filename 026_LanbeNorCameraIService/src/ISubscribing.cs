/*
 * Duplex WCF contract through which a client subscribes to or unsubscribes from a topic and
 * attaches stream settings to it, receiving Publish calls through its IPublishing callback.
 */
using System.ServiceModel;

using LanbeNor.DataContracts;

namespace LanbeNor.CameraIService
{
    [ServiceContract(CallbackContract = typeof(IPublishing))]
    public interface ISubscribing
    {
        [OperationContract]
        void Subscribe(string _TopicName);

        [OperationContract]
        void UnSubscribe(string _TopicName);

        [OperationContract]
        void AddStreamSettings(string _TopicName, StreamSettingsMessage _Settings);
    }
}
