/*
 * One-way WCF operation that sends a FrameMessage under a topic name without waiting for a reply.
 */
using System.ServiceModel;

using LanbeNor.DataContracts;

namespace LanbeNor.CameraIService
{
    [ServiceContract]
    public interface IPublishing
    {
        [OperationContract(IsOneWay = true)]
        void Publish(FrameMessage _Message, string _TopicName);
    }
}
