/*
 * Models UI customization settings for XML serialization: a QSS file name, a style and main window
 * flags as attributes, plus a nested NCCODE_GENERATION element with an icon and a tooltip. A
 * separate class holds an output file path attribute.
 */
using System;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    public class MastercamSwissConfigUICustomization
    {
        public MastercamSwissConfigUICustomization()
        {
            QSSFilename = "";
            Style = "";
            MainWinFlags = "";
            // Creating the child object up front means NCCODE_GENERATION is written even when
            // nothing was set, since the serializer skips null elements.
            NCCodeGeneration = new MastercamSwissConfigNCCodeGeneration();
        }

        [XmlAttribute(AttributeName = "QSS_FILENAME")]
        public String QSSFilename { get; set; }

        [XmlAttribute(AttributeName = "STYLE")]
        public String Style { get; set; }

        [XmlAttribute(AttributeName = "MAIN_WIN_FLAGS")]
        public String MainWinFlags { get; set; }

        [XmlElement(ElementName = "NCCODE_GENERATION")]
        public MastercamSwissConfigNCCodeGeneration NCCodeGeneration { get; set; }
    }

    public class MastercamSwissConfigNCCodeGeneration
    {
        public MastercamSwissConfigNCCodeGeneration()
        {
            Icon = "";
            Tooltip = "";
        }

        [XmlAttribute(AttributeName = "ICON")]
        public String Icon { get; set; }

        [XmlAttribute(AttributeName = "TOOLTIP")]
        public String Tooltip { get; set; }
    }

    public partial class MastercamSwissConfigNCCodeGenerationCustomization
    {
        public MastercamSwissConfigNCCodeGenerationCustomization()
        {
            // Empty rather than null so OUTPUT_FILEPATH still appears when serialized.
            OutputFilepath = "";
        }

        [XmlAttribute(AttributeName = "OUTPUT_FILEPATH")]
        public String OutputFilepath { get; set; }
    }
}
