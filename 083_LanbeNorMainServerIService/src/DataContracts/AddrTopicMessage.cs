using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LanbeNor.DataContracts
{
    /// <summary>
    /// Sent by the main server (GetAddrAndTopic, GetTopic): the subscriber and main addresses,
    /// each starting with its port, the camera topics and the frame sizes each topic offers.
    /// </summary>
    [DataContract]
    public class AddrTopicMessage
    {
        [DataMember]
        public string ClientAddr { get; set; }

        [DataMember]
        public string MainAddr { get; set; }

        [DataMember]
        public List<string> TopicNames { get; set; }

        [DataMember]
        public Dictionary<string, List<Tuple<int, int>>> DicTopicNameSizes { get; set; }
    }
}
