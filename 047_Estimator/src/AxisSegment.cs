/*
 * XML mapping of one axis stretch of a movement: an axis name with start and end coordinates.
 */
using System.Xml.Serialization;

namespace Estimator
{
    [XmlRoot(ElementName = "AxisSegment")]
    public class AxisSegment // Axis class, [name, startCoordinate, endCoordinate]
    {
        public AxisSegment()
        {
            AxisName = "";
            StartCoordinate = 0;
            EndCoordinate = 0;
        }

        /// <summary>
        /// Looked up in Machine.Axis for the axis power; a name missing there makes the estimate
        /// throw.
        /// </summary>
        [XmlAttribute(AttributeName = "AxisName")]
        public string AxisName { get; set; }

        [XmlAttribute(AttributeName = "StartCoordinate")]
        public double StartCoordinate { get; set; }

        [XmlAttribute(AttributeName = "EndCoordinate")]
        public double EndCoordinate { get; set; }
    }
}
