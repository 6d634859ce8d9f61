/*
 * XML mapping of a titled machining operation spanning a range of program lines and a time window.
 */
using System.Xml.Serialization;

namespace Estimator
{
    [XmlRoot(ElementName = "Operation")]
    public class Operation
    {
        public Operation()
        {
            Title = "";
            StartTime = 0;
            Duration = 0;
            StartLine = 0;
            EndLine = 0;
        }

        [XmlAttribute(AttributeName = "Title")]
        public string Title { get; set; }

        [XmlAttribute(AttributeName = "StartTime")]
        public double StartTime { get; set; }

        [XmlAttribute(AttributeName = "Duration")]
        public double Duration { get; set; }

        /// <summary>
        /// StartLine and EndLine are both inclusive when the Gantt estimate selects this
        /// operation's movements by Line; equal values select one line.
        /// </summary>
        [XmlAttribute(AttributeName = "StartLine")]
        public int StartLine { get; set; }

        [XmlAttribute(AttributeName = "EndLine")]
        public int EndLine { get; set; }
    }
}
