// The edition view is the view of the ISO text commands of its document.
namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView : Obnotec.TISIS.CommandManager.IUserControl<ISOTextEditor.Commands.ISOTextEditorCommand, Obnotec.TISIS.CommandManager.CommandGroup>
    {
    }
}
