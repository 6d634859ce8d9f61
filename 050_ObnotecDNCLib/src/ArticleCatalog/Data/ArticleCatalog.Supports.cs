using System.Xml.Serialization;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    // Members the article catalog view (027 ArticleCatalogView) uses when it builds articles from
    // the tool supports of a package: the support an article is made for, the tools' cutting length
    // and the support geometry values copied from the package tools. Id stands for the declared
    // number of a tool or variant.

    public partial class MachineToolSupportGeometry
    {
        private double m_External;
        private double m_Internal;
        private double m_Tangent;
        private double m_ToolSetter;

        [System.Xml.Serialization.XmlIgnore]
        public double External
        {
            get { return this.m_External; }
            set
            {
                double oldValue = this.m_External;
                this.m_External = value;
                this.PropertyHasChanged(nameof(this.External), oldValue, value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double Internal
        {
            get { return this.m_Internal; }
            set
            {
                double oldValue = this.m_Internal;
                this.m_Internal = value;
                this.PropertyHasChanged(nameof(this.Internal), oldValue, value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double Tangent
        {
            get { return this.m_Tangent; }
            set
            {
                double oldValue = this.m_Tangent;
                this.m_Tangent = value;
                this.PropertyHasChanged(nameof(this.Tangent), oldValue, value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public double ToolSetter
        {
            get { return this.m_ToolSetter; }
            set
            {
                double oldValue = this.m_ToolSetter;
                this.m_ToolSetter = value;
                this.PropertyHasChanged(nameof(this.ToolSetter), oldValue, value);
            }
        }
    }

    public partial class Tool
    {
        private double m_CuttingLength;

        [XmlIgnore]
        public int Id
        {
            get => ToolNumber;
            set => ToolNumber = value;
        }

        [System.Xml.Serialization.XmlIgnore]
        public double CuttingLength
        {
            get { return this.m_CuttingLength; }
            set
            {
                double oldValue = this.m_CuttingLength;
                this.m_CuttingLength = value;
                this.PropertyHasChanged(nameof(this.CuttingLength), oldValue, value);
            }
        }
    }

    public partial class GenericToolArticle
    {
        private int m_ToolSupportId;

        /// <summary>
        /// Number of the tool support (package) the article is made for.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ToolSupportId
        {
            get { return this.m_ToolSupportId; }
            set
            {
                int oldValue = this.m_ToolSupportId;
                this.m_ToolSupportId = value;
                this.PropertyHasChanged(nameof(this.ToolSupportId), oldValue, value);
            }
        }
    }

    public partial class PhysicalToolArticle
    {
        [XmlIgnore]
        public int Id
        {
            get => Identifier;
            set => Identifier = value;
        }
    }
}
