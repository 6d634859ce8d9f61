/*
 * XML mapping of one timed tool movement and its axis segments, plus a serializer wrapper for a
 * bare list of movements.
 */
using ConsumptionEstimator.XML_model;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Estimator
{
    [XmlRoot(ElementName = "Movement")]
    public class Movement
    {
        public Movement()
        {
            AxisSegments = new List<AxisSegment>();

            // Defaults to a rapid move, so a movement read without IsRapidMove is costed at the
            // spindle's outside-matter power.
            IsRapidMove = true;
            MovementType = EnumMovementType.LINEAR;
            Feed = 0;
            IsEnergyOptimised = false;
            StartTime = 0;
            Duration = 0;
            Line = 0;
        }

        [XmlArray("AxisSegments")]
        [XmlArrayItem("AxisSegment")]
        public List<AxisSegment> AxisSegments { get; set; }

        [XmlAttribute(AttributeName = "IsRapidMove")]
        public bool IsRapidMove { get; set; }

        [XmlAttribute(AttributeName = "MovementType")]
        public EnumMovementType MovementType { get; set; }

        [XmlAttribute(AttributeName = "Feed")]
        public double Feed { get; set; }

        [XmlAttribute(AttributeName = "IsEnergyOptimised")]
        public bool IsEnergyOptimised { get; set; }

        /// <summary>
        /// StartTime plus Duration gives the end that the next movement's waiting time is measured
        /// from, e.g. start 10, duration 4, next start 15 gives 1 of waiting.
        /// </summary>
        [XmlAttribute(AttributeName = "StartTime")]
        public double StartTime { get; set; }

        [XmlAttribute(AttributeName = "Duration")]
        public double Duration { get; set; }

        [XmlAttribute(AttributeName = "Line")]
        public int Line { get; set; }

        /// <summary>
        /// Filled in by GetRefinedChannelEstimate and never written to or read from XML.
        /// </summary>
        [XmlIgnore]
        public double Consumption { get; set; }
    }

    [XmlRoot(ElementName = "Movements")]
    public class Movements
    {
        [XmlElement(ElementName = "Movement")]
        public List<Movement> Movement { get; set; }
    }
}
