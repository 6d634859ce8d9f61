/*
 * XML mapping of one spindle speed setting: the speed, when it begins and how long acceleration to
 * it takes; attributes left out stay zero.
 */
using System.Xml.Serialization;

namespace Estimator
{
    [XmlRoot(ElementName = "SpindleSpeed")]
    public class SpindleSpeed
    {
        public SpindleSpeed()
        {
            Speed = 0;
            StartTime = 0;
            AccelerationDuration = 0;
        }

        [XmlAttribute(AttributeName = "Speed")]
        public double Speed { get; set; }

        [XmlAttribute(AttributeName = "StartTime")]
        public double StartTime { get; set; }

        [XmlAttribute(AttributeName = "AccelerationDuration")]
        public double AccelerationDuration { get; set; }
    }
}
