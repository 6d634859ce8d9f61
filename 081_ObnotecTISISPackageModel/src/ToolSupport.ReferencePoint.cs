using System.Xml.Serialization;

namespace Obnotec.TISIS.Package.Model
{
    // The main program's support settings watcher matches a tool support
    // with a support setting by the reference point (Bezugspunkt) and tool number (NrTool) of both,
    // and copies the support's number (SupportNumber) onto the setting.
    public partial class ToolSupport
    {
        /// <summary>The reference point (Bezugspunkt) of the tool.</summary>
        [XmlIgnore]
        public int Bezugspunkt { get; set; }

        /// <summary>The number of the tool (NrTool).</summary>
        [XmlIgnore]
        public int NrTool { get; set; }

        /// <summary>The support's number (<see cref="SupportNumber"/>).</summary>
        [XmlIgnore]
        public int Number
        {
            get { return SupportNumber; }
            set { SupportNumber = value; }
        }
    }
}
