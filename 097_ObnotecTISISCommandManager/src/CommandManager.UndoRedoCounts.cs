// The main program's operation edit dialog (027 AdvancedGantt
// EditOperationDialog) counts the steps it may undo and redo under these names.
namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>Number of steps Undo can take back (<see cref="UndoStack"/>).</summary>
    public int NoOfUndos => UndoStack.Count;

    /// <summary>Number of steps Redo can make again (<see cref="RedoStack"/>).</summary>
    public int NoOfRedos => RedoStack.Count;
  }
}
