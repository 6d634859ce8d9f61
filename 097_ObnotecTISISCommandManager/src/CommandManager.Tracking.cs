// The forms the main program's documents call the command manager in:
// Track / NotifyPropertyChanged (record a command), NotifyPropertyChanged(object) and
// SetModified(stamp) (mark modified without an undo step), SetUnModified / NotifySaved (saved).
namespace Obnotec.TISIS.CommandManager
{
  public partial class CommandManager
  {
    /// <summary>Records the command (<see cref="ExecuteCommand"/>).</summary>
    public void Track(CommandBase _Command)
    {
      this.ExecuteCommand(_Command);
    }

    /// <summary>Records the command when one is given; any other value (a stamp) only marks the manager modified.</summary>
    public void NotifyPropertyChanged(object _Change)
    {
      CommandBase command = _Change as CommandBase;
      this.ExecuteCommand(command ?? new DummyCommand());
    }

    /// <summary>Marks the manager modified at the given time, without an undo step.</summary>
    public void SetModified(System.DateTime _When)
    {
      this.ExecuteCommand(new DummyCommand());
    }

    /// <summary>Marks the current state as saved (<see cref="ResetModified"/>).</summary>
    public void SetUnModified()
    {
      this.ResetModified();
    }

    /// <summary>Marks the current state as saved (<see cref="ResetModified"/>).</summary>
    public void NotifySaved()
    {
      this.ResetModified();
    }

    private System.DateTime m_LastModified;

    /// <summary>When the manager was last marked modified; setting it marks the manager modified (<see cref="SetModified(System.DateTime)"/>).</summary>
    public System.DateTime LastModified
    {
      get { return m_LastModified; }
      set { m_LastModified = value; this.SetModified(value); }
    }

    /// <summary>A save starts: changes made while writing are not recorded (<see cref="StartTemporarySuspend"/>).</summary>
    public void BeginSave()
    {
      this.StartTemporarySuspend();
    }

    /// <summary>The changes so far are the saved state (<see cref="AcceptChanges"/>).</summary>
    public void Flush()
    {
      this.AcceptChanges();
    }

    /// <summary>The save is done: recording resumes and the state is saved.</summary>
    public void EndSave()
    {
      this.FinishTemporarySuspend();
      this.ResetModified();
    }
  }
}

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>Who marked a history modified outside its undo steps.</summary>
  public enum EnumModificationStatus
  {
    Unmodified = 0,
    ModifiedUser = 1,
    ModifiedApplication = 2,
  }

  /// <summary>
  /// The names the catalog documents use for their history (HistoryHandler): a group comes back on
  /// the undo stack on Redo (CommandGroupAdded) and leaves it on Undo (CommandGroupRemoved).
  /// </summary>
  public partial class CommandManager
  {
    public event System.EventHandler<CommandManagerEventArgs> CommandGroupAdded
    {
      add { this.AfterRedo += value; }
      remove { this.AfterRedo -= value; }
    }

    public event System.EventHandler<CommandManagerEventArgs> CommandGroupRemoved
    {
      add { this.AfterUndo += value; }
      remove { this.AfterUndo -= value; }
    }

    /// <summary>Marks the current state as saved (<see cref="ResetModified"/>).</summary>
    public void ResetStatusModified()
    {
      this.ResetModified();
    }

    /// <summary>Marks the history modified (without an undo step), or saved for <see cref="EnumModificationStatus.Unmodified"/>.</summary>
    public void SetStatusModified(EnumModificationStatus _Status)
    {
      if (_Status == EnumModificationStatus.Unmodified)
      {
        this.ResetModified();
      }
      else
      {
        this.ExecuteCommand(new DummyCommand());
      }
    }

    /// <summary>Marks the history modified without an undo step.</summary>
    public void SetModified()
    {
      this.ExecuteCommand(new DummyCommand());
    }
  }

  public partial class CommandManagerEventArgs
  {
    /// <summary>The group the event is about (<see cref="Commands"/>).</summary>
    public CommandGroup CommandGroup
    {
      get { return this.Commands; }
    }
  }
}
