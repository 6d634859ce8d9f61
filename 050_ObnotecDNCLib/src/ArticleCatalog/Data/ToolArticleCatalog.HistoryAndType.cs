// The article catalog document calls the catalog's history HistoryHandler
// (the catalog's command manager) and its machine type Type (Informations.MachineType).
namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    public partial class ToolArticleCatalog
    {
        public Obnotec.TISIS.CommandManager.CommandManager HistoryHandler
        {
            get { return this.CommandManager; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public Obnotec.DNCLib.EnumMachineType Type
        {
            get { return this.Informations.MachineType; }
            set { this.Informations.MachineType = value; }
        }
    }
}
