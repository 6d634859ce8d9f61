using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace LanbeNor.DataContracts
{
    /// <summary>
    /// One camera topic added or removed (GetTopicToAdd, GetTopicToRemove) with its frame sizes.
    /// </summary>
    [DataContract]
    public class TopicMessage
    {
        [DataMember]
        public string TopicName { get; set; }

        [DataMember]
        public List<Tuple<int, int>> Sizes { get; set; }
    }
}
