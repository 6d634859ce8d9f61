/*
 * XML root for a machined part: its channels, spindles, material and times, which the estimators
 * walk channel by channel.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Estimator
{
    [XmlRoot(ElementName = "Part")]
    public class Part
    {
        public Part()
        {
            Time = 0;
            LoopStartTime = 0;
            LoopEndTime = 0;
            Material = "";
            Channels = new List<Channel>();
            Spindles = new List<Spindle>();
        }

        [XmlArray("Channels")]
        [XmlArrayItem("Channel")]
        public List<Channel> Channels { get; set; }

        [XmlArray("Spindles")]
        [XmlArrayItem("Spindle")]
        public List<Spindle> Spindles { get; set; }

        [XmlAttribute(AttributeName = "Time")]
        public double Time { get; set; }

        /// <summary>
        /// LoopEndTime minus LoopStartTime is the time the peripheral powers are charged over, e.g.
        /// 120 to 300 gives 180; equal values charge nothing.
        /// </summary>
        [XmlAttribute(AttributeName = "LoopStartTime")]
        public double LoopStartTime { get; set; }

        [XmlAttribute(AttributeName = "LoopEndTime")]
        public double LoopEndTime { get; set; }

        [XmlAttribute(AttributeName = "Material")]
        public string Material { get; set; }

    }
}
