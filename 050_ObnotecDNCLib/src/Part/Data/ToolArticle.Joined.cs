using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// ToolArticle members that ToolCatalog and PartFile use beside the declared ones. Path is the
    /// other name of PathNumber; the others are kept here, in memory only (not in the XML).
    /// </summary>
    public partial class ToolArticle
    {
        /// <summary>
        /// Highest article number the catalog update merges; articles numbered above it are kept
        /// as they are.
        /// </summary>
        public const int MAX_IDENT = int.MaxValue;

        [XmlIgnore]
        public int Path
        {
            get => PathNumber;
            set => PathNumber = value;
        }

        /// <summary>
        /// Number the SwissST26 ISO parser reads into the article from its tool lines; articles from
        /// 250 up with the same number are merged into one.
        /// </summary>
        [XmlIgnore]
        public int Comment { get; set; }

        [XmlIgnore]
        public ObservableCollection<string> Notes { get; set; } = new ObservableCollection<string>();

        [XmlIgnore]
        public PresetterConfig Presetter { get; set; }

        [XmlIgnore]
        public EnumToolType Type { get; set; }

        [XmlIgnore]
        public Tool.TYPEFORMADV FormAdvToolType { get; set; }
    
        // Members the Part.ISO parsers and writers use: Label is the description, NumberMagasin
        // the path and Tool the tools; the others are kept here, in memory only.

        [XmlIgnore]
        public string Label
        {
            get => Description;
            set => Description = value;
        }

        [XmlIgnore]
        public int NumberMagasin
        {
            get => PathNumber;
            set => PathNumber = value;
        }

        [XmlIgnore]
        public ObservableTrackableCollection<Tool> Tool => Tools;

        [XmlIgnore]
        public int IndexGoupille { get; set; }

        [XmlIgnore]
        public int ToolType { get; set; }

        [XmlIgnore]
        public string Specifications { get; set; }

        [XmlIgnore]
        public string Reference { get; set; }

        [XmlIgnore]
        public string Designation { get; set; }
}
}
