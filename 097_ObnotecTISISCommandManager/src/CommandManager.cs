using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Undo and Redo history of one document: records the changes reported by trackable objects and
  /// collections as commands, groups them into steps and tells listeners about its state.
  /// </summary>
  public partial class CommandManager : INotifyPropertyChanged
  {
    #region Private Attributes

    /// <summary>
    /// Names raised on PropertyChanged whenever the history changes.
    /// </summary>
    private static readonly string[] _StateProperties =
    {
      nameof(IsModified), nameof(IsUndoEnable), nameof(IsRedoEnable), nameof(CanUndo), nameof(CanRedo),
      nameof(UndoStack), nameof(RedoStack), nameof(UndoCount)
    };

    private readonly Stack<CommandGroup> _UndoStack = new Stack<CommandGroup>();
    private readonly Stack<CommandGroup> _RedoStack = new Stack<CommandGroup>();
    private CommandGroup _OpenGroup;
    private int _GroupDepth;
    private int _SuspendCount;
    private bool _IsTemporarySuspended;
    private bool _IsUndoingOrRedoing;
    // Top of the undo stack when the history was last marked unmodified (null for an empty stack).
    private CommandGroup _UnmodifiedGroup;
    // Set by changes that are not in the undo history (not undoable, or history cleared).
    private bool _IsModifiedOutsideHistory;

    #endregion Private Attributes

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// Raised after a step has been taken back; the arguments carry that step.
    /// </summary>
    public event EventHandler<CommandManagerEventArgs> AfterUndo;

    /// <summary>
    /// Raised after a step has been made again; the arguments carry that step.
    /// </summary>
    public event EventHandler<CommandManagerEventArgs> AfterRedo;

    public event EventHandler<CommandManagerEventArgs> AfterUndoEvent
    {
      add { this.AfterUndo += value; }
      remove { this.AfterUndo -= value; }
    }

    public event EventHandler<CommandManagerEventArgs> AfterRedoEvent
    {
      add { this.AfterRedo += value; }
      remove { this.AfterRedo -= value; }
    }

    #endregion Events

    #region Public Properties

    /// <summary>
    /// True when the history differs from the state last marked unmodified.
    /// </summary>
    public bool IsModified
    {
      get
      {
        CommandGroup top = this._UndoStack.Count > 0 ? this._UndoStack.Peek() : null;
        return this._IsModifiedOutsideHistory || top != this._UnmodifiedGroup;
      }
    }

    public bool IsUndoEnable
    {
      get { return this._UndoStack.Count > 0; }
    }

    public bool IsRedoEnable
    {
      get { return this._RedoStack.Count > 0; }
    }

    public bool CanUndo
    {
      get { return this.IsUndoEnable; }
    }

    public bool CanRedo
    {
      get { return this.IsRedoEnable; }
    }

    /// <summary>
    /// Steps that Undo can take back, the next one first.
    /// </summary>
    public IReadOnlyCollection<CommandGroup> UndoStack
    {
      get { return this._UndoStack; }
    }

    /// <summary>
    /// Steps that Redo can make again, the next one first.
    /// </summary>
    public IReadOnlyCollection<CommandGroup> RedoStack
    {
      get { return this._RedoStack; }
    }

    /// <summary>
    /// True between StartTemporarySuspend and FinishTemporarySuspend (see TemporarySuspendHelper).
    /// </summary>
    public bool IsTemporarySuspended
    {
      get { return this._IsTemporarySuspended; }
    }

    #endregion Public Properties

    #region Recording

    /// <summary>
    /// Records a change that has already been made. Nothing is recorded while the manager is
    /// suspended or while it is itself running an Undo or Redo (the changes those make report
    /// back here). A command that is not undoable only marks the manager modified.
    /// </summary>
    public void ExecuteCommand(CommandBase _Command)
    {
      if (this._IsUndoingOrRedoing || this._SuspendCount > 0 || this._IsTemporarySuspended)
      {
        return;
      }

      if (!_Command.IsUndoable)
      {
        this._IsModifiedOutsideHistory = true;
        this._RedoStack.Clear();
        this.OnStateChanged();
        return;
      }

      if (this._OpenGroup != null)
      {
        this._OpenGroup.Add(_Command);
        return;
      }

      CommandGroup group = new CommandGroup();
      group.Add(_Command);
      this.PushGroup(group);
    }

    public void Execute(CommandBase _Command)
    {
      this.ExecuteCommand(_Command);
    }

    public void AddCommand(CommandBase _Command)
    {
      this.ExecuteCommand(_Command);
    }

    public void Add(CommandBase _Command)
    {
      this.ExecuteCommand(_Command);
    }

    public void Append(CommandBase _Command)
    {
      this.ExecuteCommand(_Command);
    }

    /// <summary>
    /// Opens a group: everything recorded until the matching EndGroup becomes one Undo step.
    /// Groups nest; only the outermost pair makes a step.
    /// </summary>
    public void BeginGroup()
    {
      if (this._GroupDepth == 0)
      {
        this._OpenGroup = new CommandGroup();
      }
      this._GroupDepth++;
    }

    /// <summary>
    /// Closes a group; the outermost one is stored as a step unless it recorded nothing. An
    /// EndGroup without an open group does nothing.
    /// </summary>
    public void EndGroup()
    {
      if (this._GroupDepth == 0)
      {
        return;
      }
      this._GroupDepth--;
      if (this._GroupDepth == 0)
      {
        CommandGroup group = this._OpenGroup;
        this._OpenGroup = null;
        if (group.Commands.Count > 0)
        {
          this.PushGroup(group);
        }
      }
    }

    public void BeginTransaction()
    {
      this.BeginGroup();
    }

    public void EndTransaction()
    {
      this.EndGroup();
    }

    public void CommitTransaction()
    {
      this.EndGroup();
    }

    public void BeginCommandGroup()
    {
      this.BeginGroup();
    }

    public void EndCommandGroup()
    {
      this.EndGroup();
    }

    public void BeginMacro()
    {
      this.BeginGroup();
    }

    public void EndMacro()
    {
      this.EndGroup();
    }

    /// <summary>
    /// Stops recording until the matching Resume; calls nest.
    /// </summary>
    public void Suspend()
    {
      this._SuspendCount++;
    }

    /// <summary>
    /// Ends one Suspend; a Resume without a Suspend does nothing.
    /// </summary>
    public void Resume()
    {
      if (this._SuspendCount > 0)
      {
        this._SuspendCount--;
      }
    }

    public void StartTemporarySuspend()
    {
      this._IsTemporarySuspended = true;
    }

    public void FinishTemporarySuspend()
    {
      this._IsTemporarySuspended = false;
    }

    #endregion Recording

    #region Undo and Redo

    /// <summary>
    /// Takes the last step back and moves it to the redo history. Without a step nothing happens.
    /// If a command throws, the step stays in the undo history.
    /// </summary>
    public void Undo()
    {
      if (this._UndoStack.Count == 0)
      {
        return;
      }
      CommandGroup group = this._UndoStack.Peek();
      this.Run(group.Undo);
      this._UndoStack.Pop();
      this._RedoStack.Push(group);
      this.OnStateChanged();
      this.AfterUndo?.Invoke(this, new CommandManagerEventArgs(group));
    }

    /// <summary>
    /// Makes the last undone step again and moves it back to the undo history.
    /// </summary>
    public void Redo()
    {
      if (this._RedoStack.Count == 0)
      {
        return;
      }
      CommandGroup group = this._RedoStack.Peek();
      this.Run(group.Redo);
      this._RedoStack.Pop();
      this._UndoStack.Push(group);
      this.OnStateChanged();
      this.AfterRedo?.Invoke(this, new CommandManagerEventArgs(group));
    }

    #endregion Undo and Redo

    #region History State

    /// <summary>
    /// Marks the current state as unmodified (for example after saving).
    /// </summary>
    public void ResetModified()
    {
      this._UnmodifiedGroup = this._UndoStack.Count > 0 ? this._UndoStack.Peek() : null;
      this._IsModifiedOutsideHistory = false;
      this.OnStateChanged();
    }

    public void AcceptChanges()
    {
      this.ResetModified();
    }

    /// <summary>
    /// Forgets every step. The modified state is kept: a document with unsaved changes stays
    /// modified.
    /// </summary>
    public void ClearHistory()
    {
      bool wasModified = this.IsModified;
      this._UndoStack.Clear();
      this._RedoStack.Clear();
      this._UnmodifiedGroup = null;
      this._IsModifiedOutsideHistory = wasModified;
      this.OnStateChanged();
    }

    public void Clear()
    {
      this.ClearHistory();
    }

    /// <summary>
    /// Forgets every step and marks the state unmodified, as for a newly opened document.
    /// </summary>
    public void Reset()
    {
      this.ClearHistory();
      this.ResetModified();
    }

    /// <summary>
    /// Raises the state notifications again, so listeners re-read the history.
    /// </summary>
    public void Refresh()
    {
      this.OnStateChanged();
    }

    #endregion History State

    #region Private Methods

    private void PushGroup(CommandGroup _Group)
    {
      this._UndoStack.Push(_Group);
      this._RedoStack.Clear();
      this.OnStateChanged();
    }

    private void Run(Action _Action)
    {
      this._IsUndoingOrRedoing = true;
      try
      {
        _Action();
      }
      finally
      {
        this._IsUndoingOrRedoing = false;
      }
    }

    private void OnStateChanged()
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler == null)
      {
        return;
      }
      foreach (string propertyName in _StateProperties)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion Private Methods
  }
}
