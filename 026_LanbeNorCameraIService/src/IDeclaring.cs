/*
 * Duplex WCF contract for declaring or withdrawing a topic; the service calls back through
 * IRemoting.
 */
using System.ServiceModel;

namespace LanbeNor.CameraIService
{
    [ServiceContract(CallbackContract = typeof(IRemoting))]
    public interface IDeclaring
    {
        [OperationContract]
        void Declare(string _TopicName);

        [OperationContract]
        void UnDeclare(string _TopicName);
    }
}
