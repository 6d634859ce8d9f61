/*
 * One-way WCF operations that push light-state settings, or one camera parameter value, to a named
 * topic.
 */
using System.ServiceModel;

using LanbeNor.DataContracts;

namespace LanbeNor.CameraIService
{
    [ServiceContract]
    public interface IRemoting
    {
        [OperationContract(IsOneWay = true)]
        void ChangeLightState(CameraSettingsMessage _CameraMessage, string _TopicName);

        /// <summary>
        /// _CamParam selects which camera parameter _Value applies to.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ModifyCameraParam(int _Value, EnumCamParam _CamParam, string _TopicName);
    }
}
