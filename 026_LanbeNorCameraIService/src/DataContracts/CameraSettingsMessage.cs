using System.Runtime.Serialization;

namespace LanbeNor.DataContracts
{
    /// <summary>
    /// Camera settings sent to the camera behind a topic through IRemoting.ChangeLightState.
    /// </summary>
    [DataContract]
    public class CameraSettingsMessage
    {
        [DataMember]
        public string TopicName { get; set; }

        [DataMember]
        public bool Light { get; set; }
    }
}
