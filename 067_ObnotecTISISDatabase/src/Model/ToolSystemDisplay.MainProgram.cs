using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Database.Model {
    /// <summary>
    /// The names under which the tools views (027 AddArticle, ToolsMainView) read the shown tool
    /// system (Toolsystem) and its position displays (PositionDisplays).
    /// </summary>
    public partial class ToolSystemDisplay {
        public ToolSystem ToolSystem {
            get => this.Toolsystem;
            set => this.Toolsystem = value;
        }

        public ObservableCollection<PositionDisplay> Positions {
            get => this.PositionDisplays;
            set => this.PositionDisplays = value;
        }
    }
}
