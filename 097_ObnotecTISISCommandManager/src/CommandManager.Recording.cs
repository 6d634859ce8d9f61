// The document post-processing records its channel edits as one undo step
// through the history names below; joined to the command groups.
namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>The undo history (this manager).</summary>
    public CommandManager History => this;

    /// <summary>Opens a group (<see cref="BeginGroup"/>).</summary>
    public void BeginRecording()
    {
      this.BeginGroup();
    }

    /// <summary>Closes the group (<see cref="EndGroup"/>).</summary>
    public void EndRecording()
    {
      this.EndGroup();
    }

    /// <summary>
    /// Keeps an empty step out of the history. EndGroup already stores no group that recorded
    /// nothing, so there is nothing more to hold back here.
    /// </summary>
    public void PreventEmptyHistory()
    {
    }

    /// <summary>Drops the steps on top of the undo history that hold no command.</summary>
    public void RemoveEmptyHistory()
    {
      bool removed = false;
      while (this._UndoStack.Count > 0 && this._UndoStack.Peek().Commands.Count == 0)
      {
        this._UndoStack.Pop();
        removed = true;
      }
      if (removed)
      {
        this.OnStateChanged();
      }
    }
  }
}
