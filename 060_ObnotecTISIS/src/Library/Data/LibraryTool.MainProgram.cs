namespace Obnotec.TISIS.Library.Data
{
    using System.Xml.Serialization;
    using Obnotec.DNCLib.Part.Data;

    /// <summary>
    /// The name under which the tools view (027 ToolsMainView) reads and sets the library tool's
    /// article (ToolArticle).
    /// </summary>
    public partial class LibraryTool
    {
        [XmlIgnore]
        public ToolArticle Article
        {
            get
            {
                return ToolArticle;
            }
            set
            {
                ToolArticle = value;
            }
        }

        // The values the tools view (027 ToolsMainView) puts on a library tool it publishes by drag
        // and drop: its label, the article's reference, the machining plan and zero point it was
        // taken from. Not stored with the library tool.
        private string m_Value;
        private string m_ReferenceCode;
        private int m_MachiningPlanId;
        private int m_ZeroPointId;

        [XmlIgnore]
        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; OnPropertyChanged(nameof(Value)); }
        }

        [XmlIgnore]
        public string ReferenceCode
        {
            get { return m_ReferenceCode; }
            set { m_ReferenceCode = value; OnPropertyChanged(nameof(ReferenceCode)); }
        }

        [XmlIgnore]
        public int MachiningPlanId
        {
            get { return m_MachiningPlanId; }
            set { m_MachiningPlanId = value; OnPropertyChanged(nameof(MachiningPlanId)); }
        }

        [XmlIgnore]
        public int ZeroPointId
        {
            get { return m_ZeroPointId; }
            set { m_ZeroPointId = value; OnPropertyChanged(nameof(ZeroPointId)); }
        }
    }
}
