using System.Runtime.Serialization;

namespace LanbeNor.DataContracts
{
    /// <summary>
    /// Stream settings of one subscription (ISubscribing.AddStreamSettings): frame rate, frame size
    /// and whether the stream is frozen.
    /// </summary>
    [DataContract]
    public class StreamSettingsMessage
    {
        public StreamSettingsMessage(int _FrameRate, int _FrameWidth, int _FrameHeight, bool _Freeze)
        {
            FrameRate = _FrameRate;
            FrameWidth = _FrameWidth;
            FrameHeight = _FrameHeight;
            Freeze = _Freeze;
        }

        [DataMember]
        public int FrameRate { get; set; }

        [DataMember]
        public int FrameWidth { get; set; }

        [DataMember]
        public int FrameHeight { get; set; }

        [DataMember]
        public bool Freeze { get; set; }
    }
}
