/*
 * Pairs an axis name with its corrector numbers for XML, written as a Correctors element holding
 * Corrector entries. The constructor leaves the list null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolCorrector
    {
        public ToolCorrector() {

        }

        [XmlElement]
        public string AxisName { get; set; }
        [XmlArray()]
        [XmlArrayItem("Corrector")]
        public List<CorrectorNumberInformation> Correctors { get; set; }
    }
}
