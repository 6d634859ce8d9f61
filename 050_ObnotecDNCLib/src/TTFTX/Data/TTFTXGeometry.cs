/*
 * Holds one geometry entry, and XmlSerializer writes each of its eight properties as an attribute
 * of a single element. The empty public parameterless constructor is what lets XmlSerializer
 * create instances while reading.
 */
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXGeometry
    {
        public TTFTXGeometry()
        {

        }
            [XmlAttribute]
            public int Number { get; set; }
            [XmlAttribute]
            public double X { get; set; }
            [XmlAttribute]
            public double Y { get; set; }
            [XmlAttribute]
            public double Z { get; set; }
            [XmlAttribute]
            public int Q { get; set; }
            [XmlAttribute]
            public double R { get; set; }
            [XmlAttribute]
            public string Comment{ get; set; }
            [XmlAttribute]
            public string MoreInformation { get; set; }

            }
}
