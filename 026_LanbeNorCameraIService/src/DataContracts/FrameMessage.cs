using System.Runtime.Serialization;

namespace LanbeNor.DataContracts
{
    /// <summary>
    /// One camera frame pushed to subscribers through IPublishing.Publish; message holds the
    /// encoded image bytes that the subscriber view decodes.
    /// </summary>
    [DataContract]
    public class FrameMessage
    {
        [DataMember]
        public byte[] message { get; set; }
    }
}
