/*
 * XML mapping of a named spindle with its list of speed changes, each a SpindleSpeed element
 * inside SpindleSpeeds.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Estimator
{
    [XmlRoot(ElementName = "Spindle")]
    public class Spindle
    {
        public Spindle()
        {
            Name = "";
            SpindleSpeeds = new List<SpindleSpeed>();
        }

        [XmlArray("SpindleSpeeds")]
        [XmlArrayItem("SpindleSpeed")]
        public List<SpindleSpeed> SpindleSpeeds { get; set; }

        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }
    }
}
