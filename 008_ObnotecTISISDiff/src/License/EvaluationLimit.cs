/*
 * Holds an evaluation period as a start date and an end date, each serialized to XML as its own
 * element.
 */
using System;
using System.Xml.Serialization;


namespace Obnotec.TISISDiff.License
{
    public class EvaluationLimit
    {
        public EvaluationLimit()
        {
        }

        [XmlElement]
        public DateTime StartDate { get; set; }
        [XmlElement]
        public DateTime EndDate { get; set; }
    }
}
