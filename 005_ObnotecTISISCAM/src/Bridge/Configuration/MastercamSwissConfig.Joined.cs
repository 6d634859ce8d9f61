using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    /// <summary>
    /// The launcher reads the result file path as Output.FilePath: the output file path of the NC
    /// code generation customization.
    /// </summary>
    public partial class MastercamSwissConfig
    {
        [XmlIgnore]
        public MastercamSwissConfigNCCodeGenerationCustomization Output
        {
            get { return this.NCCodeGenerationCustomization; }
        }
    }

    public partial class MastercamSwissConfigNCCodeGenerationCustomization
    {
        [XmlIgnore]
        public string FilePath
        {
            get { return OutputFilepath; }
            set { OutputFilepath = value; }
        }
    }
}
