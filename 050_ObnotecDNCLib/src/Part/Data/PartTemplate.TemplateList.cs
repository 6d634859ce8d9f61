// Names the main program's template list and MRU use for the template's declared members.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartTemplate
    {
        private string m_ProductID;
        private int m_PanelSide;
        private double m_SplitSpindleLength;
        private int m_SplitSpindleNumber;

        /// <summary>A new template with every value at its default.</summary>
        public static PartTemplate Empty()
        {
            return new PartTemplate();
        }

        /// <summary>The program name of the template (its Name).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ProgramName
        {
            get { return this.Name; }
            set { this.Name = value; }
        }

        /// <summary>The template file (FilePath).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string TemplatePath
        {
            get { return this.FilePath; }
            set { this.FilePath = value; }
        }

        /// <summary>The template unit (Unit).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumUnit TemplateUnit
        {
            get { return this.Unit; }
            set { this.Unit = value; }
        }

        /// <summary>True for a template the user saved (TemplateType User).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool UserDefinedTemplate
        {
            get { return this.TemplateType == EnumTemplateType.User; }
            set { this.TemplateType = value ? EnumTemplateType.User : EnumTemplateType.Obnotec; }
        }

        /// <summary>The spindle arrangement the template is for (its machine subtype).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumMachineSubtype SpindleType
        {
            get { return this.MachineSubtype; }
            set { this.MachineSubtype = value; }
        }

        /// <summary>The kind of template (TemplateType).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumTemplateType PanelType
        {
            get { return this.TemplateType; }
            set { this.TemplateType = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string ProductID
        {
            get { return m_ProductID; }
            set { m_ProductID = value; this.OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int PanelSide
        {
            get { return m_PanelSide; }
            set { m_PanelSide = value; this.OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double SplitSpindleLength
        {
            get { return m_SplitSpindleLength; }
            set { m_SplitSpindleLength = value; this.OnPropertyChanged(); }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int SplitSpindleNumber
        {
            get { return m_SplitSpindleNumber; }
            set { m_SplitSpindleNumber = value; this.OnPropertyChanged(); }
        }
    }
}
