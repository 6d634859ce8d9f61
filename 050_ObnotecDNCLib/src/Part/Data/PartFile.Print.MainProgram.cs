// The part fields the main program's print copy carries over from the source part
// (XML file, program list, templates and their kind/version).
using System.Collections.ObjectModel;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartFile
    {
        /// <summary>The XML file the part was read from.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public PartXmlFile XmlFile { get; set; } = new PartXmlFile();

        /// <summary>The part's programs (<see cref="Programs"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableCollection<Program> ProgramList
        {
            get { return Programs; }
            set { Programs = value; }
        }

        /// <summary>The template the user made for the part.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public PartTemplate CustomTemplate { get; set; }

        /// <summary>Kind of template the part's programs were first made with.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumTemplateType OriginalTemplateTypeProgram { get; set; }

        /// <summary>Kind of template of the part's programs.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumTemplateType TypeProgram { get; set; }

        /// <summary>Version of the template of the part's programs.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int TypeProgramVersion { get; set; }
    }

    /// <summary>The XML file of a part; updates made between BeginUpdate and EndUpdate count as one.</summary>
    public class PartXmlFile
    {
        private int m_UpdateCount;

        public bool IsUpdating
        {
            get { return m_UpdateCount > 0; }
        }

        public void BeginUpdate()
        {
            m_UpdateCount++;
        }

        public void EndUpdate()
        {
            if (m_UpdateCount > 0)
                m_UpdateCount--;
        }
    }
}
