using System;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Names under which the add-article window and the tools view follow the undo history of the
  /// tool catalogues: the same events as <see cref="AfterUndo"/> and <see cref="AfterRedo"/>
  /// (the tools view's other version subscribes its handler to both).
  /// </summary>
  public partial class CommandManager
  {
    public event EventHandler<CommandManagerEventArgs> AfterUndoCommand
    {
      add { this.AfterUndo += value; }
      remove { this.AfterUndo -= value; }
    }

    public event EventHandler<CommandManagerEventArgs> AfterRedoCommand
    {
      add { this.AfterRedo += value; }
      remove { this.AfterRedo -= value; }
    }

    public event EventHandler<CommandManagerEventArgs> RedoUndoEvent
    {
      add { this.AfterUndo += value; }
      remove { this.AfterUndo -= value; }
    }

    public event EventHandler<CommandManagerEventArgs> RedoEvent
    {
      add { this.AfterRedo += value; }
      remove { this.AfterRedo -= value; }
    }
  }
}
