/*
 * XML mapping of one program line's M codes with when and where it occurs.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Estimator
{
    /// <summary>
    /// Represent an instruction line with the M codes it holds
    /// </summary>
    [XmlRoot(ElementName = "MCodeLine")]
    public class MCodeLine
    {
        public MCodeLine()
        {
            // Each code is a separate MCode element inside MCodes; the list starts empty so a line
            // read without MCodes keeps an empty list.
            MCodes = new List<string>();
            StartTime = 0;
            Line = 0;
        }

        [XmlArray("MCodes")]
        [XmlArrayItem("MCode")]
        public List<string> MCodes { get; set; }

        [XmlAttribute(AttributeName = "StartTime")]
        public double StartTime { get; set; }

        [XmlAttribute(AttributeName = "Line")]
        public int Line { get; set; }
    }
}
