using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// The names the simulator launcher and the readers use for the output: the channel list as
    /// ChannelsResult, and the names of the main and secondary channel.
    /// </summary>
    public partial class MastercamSwissOutput
    {
        [XmlIgnore]
        public List<MastercamSwissOutputChannel> ChannelsResult
        {
            get { return Channels; }
            set { Channels = value; }
        }

        /// <summary>
        /// Gets and sets the name of the main channel
        /// </summary>
        [XmlAttribute(AttributeName = "MAIN_CHANNEL")]
        public string MainChannel { get; set; }

        /// <summary>
        /// Gets and sets the name of the secondary channel
        /// </summary>
        [XmlAttribute(AttributeName = "SECONDARY_CHANNEL")]
        public string SecondaryChannel { get; set; }
    }
}
