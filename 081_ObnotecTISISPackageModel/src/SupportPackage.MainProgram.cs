// Name the main program uses for the package's declared tool list.
namespace Obnotec.TISIS.Package.Model
{
    using Obnotec.TISIS.CommandManager;

    public partial class SupportPackage
    {
        /// <summary>The tools of the package (ToolSupports).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public ObservableTrackableCollection<ToolSupport> Tools
        {
            get { return this.ToolSupports; }
        }
    }
}
