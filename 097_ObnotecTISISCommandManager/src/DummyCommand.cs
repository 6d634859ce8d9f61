/*
 * A command whose Undo and Redo do nothing and whose IsUndoable always returns false.
 */
namespace Obnotec.TISIS.CommandManager
{
  public class DummyCommand : CommandBase
  {
    public DummyCommand()
    {
    }

    public override void Undo()
    {
  }

    public override void Redo()
    {
  }

    public override bool IsUndoable
    {
      get
      {
      return 0 != 0;
    }
    }
  }
}
