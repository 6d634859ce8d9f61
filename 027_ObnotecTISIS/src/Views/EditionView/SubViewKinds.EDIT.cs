// The kinds of sub-views of a document view the edition view synchronizes after
// an undo or redo (tools, part information, part properties, part variables).
namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>A view of the tools of the document.</summary>
    public interface IToolsInformationsView
    {
    }

    /// <summary>A view of the part information of the document.</summary>
    public interface IPartInfosView
    {
    }

    /// <summary>A view of the part properties of the document.</summary>
    public interface IPartPropertiesView
    {
    }

    /// <summary>A view of the part variables of the document.</summary>
    public interface IPartVariablesView
    {
    }
}

namespace Obnotec.TISIS.Views.PartInfoView
{
    public partial class PartInfoMainView : Obnotec.TISIS.Views.EditionView.IPartInfosView
    {
    }
}

namespace Obnotec.TISIS.Views.PartVariableView
{
    public partial class PartVariableMainView : Obnotec.TISIS.Views.EditionView.IPartVariablesView
    {
    }
}
