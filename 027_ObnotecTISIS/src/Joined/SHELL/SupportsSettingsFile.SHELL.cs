// The main view model reads the supports file's entries as ToolsSupports: the declared
// SupportsSettings (not written to the file: the declared list is).
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    public partial class SupportsSettingsFile
    {
        [XmlIgnore]
        public ObservableCollection<SupportSettings> ToolsSupports
        {
            get { return SupportsSettings; }
            set { SupportsSettings = value; }
        }
    }
}
