using System.Collections.Generic;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Commands recorded between BeginGroup and EndGroup (or one command recorded alone); one Undo or
  /// Redo step of the <see cref="Obnotec.TISIS.CommandManager.CommandManager"/>.
  /// </summary>
  public partial class CommandGroup
  {
    #region Private Attributes

    private readonly List<CommandBase> _Commands = new List<CommandBase>();

    #endregion Private Attributes

    #region Public Properties

    /// <summary>
    /// Commands of the group in the order they were recorded.
    /// </summary>
    public IList<CommandBase> Commands
    {
      get
      {
        return this._Commands;
      }
    }

    #endregion Public Properties

    #region Public Methods

    public void Add(CommandBase _Command)
    {
      this._Commands.Add(_Command);
    }

    /// <summary>
    /// Takes the commands back, the last recorded first.
    /// </summary>
    public void Undo()
    {
      for (int i = this._Commands.Count - 1; i >= 0; i--)
      {
        this._Commands[i].Undo();
      }
    }

    /// <summary>
    /// Makes the commands again in the order they were recorded.
    /// </summary>
    public void Redo()
    {
      foreach (CommandBase command in this._Commands)
      {
        command.Redo();
      }
    }

    #endregion Public Methods
  }
}
