// The tools view is the tools sub-view the edition view synchronizes.
namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView : Obnotec.TISIS.Views.EditionView.IToolsInformationsView
    {
    }
}
