/*
 * XML mapping of one machining channel: its movements, M-code lines and operations, identified by
 * Number.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Estimator
{
    [XmlRoot(ElementName = "Channel")]
    public class Channel
    {
        public Channel()
        {
            Number = 0;
            // Order matters: each movement is charged the waiting time since the previous listed
            // one ended.
            Movements = new List<Movement>();
            MCodeLines = new List<MCodeLine>();
            Operations = new List<Operation>();
        }

        [XmlArray("Movements")]
        [XmlArrayItem("Movement")]
        public List<Movement> Movements { get; set; }

        [XmlArray("MCodeLines")]
        [XmlArrayItem("MCodeLine")]
        public List<MCodeLine> MCodeLines { get; set; }

        [XmlArray("Operations")]
        [XmlArrayItem("Operation")]
        public List<Operation> Operations { get; set; }
        
        /// <summary>
        /// Key in GetGanttEstimate's result; a repeated number replaces the earlier channel's list.
        /// </summary>
        [XmlAttribute(AttributeName = "Number")]
        public int Number { get; set; }
    }
}
