using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// The names the simulator launcher and the reader use for the channel number and its
    /// operations.
    /// </summary>
    public partial class MastercamSwissOutputChannel
    {
        [XmlIgnore]
        public int ChannelNumber
        {
            get { return Number; }
            set { Number = value; }
        }

        [XmlIgnore]
        public List<MastercamSwissOutputOperation> ChannelOperations
        {
            get { return Operations; }
            set { Operations = value; }
        }
    }
}
