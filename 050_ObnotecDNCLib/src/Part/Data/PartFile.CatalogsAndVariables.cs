using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Names under which the main program's documents (tool manager, template manager, TTFTX import)
    /// read the part file's tool catalogues and part variables.
    /// </summary>
    public partial class PartFile
    {
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<ToolCatalog> ToolCatalogList => ToolCatalogs;

        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<PartVariableValue> Variables { get => PartVariables; set => PartVariables = value; }

        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<PartVariableValue> PartVariableValues => PartVariables;

        /// <summary>Part information of the file (<see cref="Informations"/>).</summary>
        public PartInfos PartsInfo => Informations;

        /// <summary>Machine type of the part (<see cref="PartInfos.MachineType"/>).</summary>
        public EnumMachineType MachineType => Informations.MachineType;

        /// <summary>Language of the part (<see cref="PartInfos.Language"/>).</summary>
        public EnumLanguage Language => Informations.Language;
    }

    public partial class ToolCatalog
    {
        /// <summary>The articles of the catalogue (<see cref="ToolArticles"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<ToolArticle> ToolArticleList => ToolArticles;

        /// <summary>The articles of the catalogue (<see cref="ToolArticles"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<ToolArticle> ToolArts => ToolArticles;
    }

    public partial class ProgramChannel
    {
        /// <summary>Number of the channel (<see cref="Path"/>).</summary>
        public int Number => Path;

        /// <summary>ISO text of the channel (<see cref="ISOCode"/>).</summary>
        public string GetDataBlockText()
        {
            return ISOCode;
        }

        /// <summary>Puts back the ISO text of the channel without recording a change (<see cref="SetISOCode"/>).</summary>
        public void SetDataBlockText(string _Text)
        {
            SetISOCode(_Text);
        }
    }

    public partial class Program
    {
        /// <summary>The program's unique identifier (<see cref="UUID"/>).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string UID
        {
            get { return UUID; }
            set { UUID = value; }
        }
    }
}
