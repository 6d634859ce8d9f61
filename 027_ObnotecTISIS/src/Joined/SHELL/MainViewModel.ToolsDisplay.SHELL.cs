// The tools display modes the settings dialog may change (MainViewModel.ShowSettingsDialog compares
// them before and after): the edition settings' tools section.
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        public EnumModeDisplayGeometry GetSelectedModeDisplayGeometry()
        {
            return Settings.Edition.Tools.ModeDisplayGeometries;
        }

        public EnumModeDisplayToolArticle GetSelectedModeDisplayToolArticle()
        {
            return Settings.Edition.Tools.ModeDisplayToolArticle;
        }
    }
}
