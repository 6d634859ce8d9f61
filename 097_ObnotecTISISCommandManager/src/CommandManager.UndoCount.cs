// The number of steps in the undo history under the name the program document watches
// (its PropertyChanged name is raised with the other history states).
namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>Number of command groups on the undo stack.</summary>
    public int UndoCount => _UndoStack.Count;
  }
}
