using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Other names the PTO writer uses: the jobs of a part file are its programs.
    /// </summary>
    public partial class PartFile
    {
        [XmlIgnore]
        public ObservableCollection<Program> Jobs => Programs;
    
        // Names the Part.ISO parsers and writers use for the catalogs and the part information.

        [XmlIgnore]
        public ObservableTrackableCollection<ToolCatalog> ToolCatalogCollection => ToolCatalogs;

        [XmlIgnore]
        public ObservableTrackableCollection<ToolCatalog> ToolCatalog => ToolCatalogs;

        [XmlIgnore]
        public PartInfos PartInfos
        {
            get => Informations;
            set => Informations = value;
        }
}
}
