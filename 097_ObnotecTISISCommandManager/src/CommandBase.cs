using System.Collections.Generic;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Base of every command recorded by the <see cref="Obnotec.TISIS.CommandManager.CommandManager"/>: a change
  /// that has already been made and can be taken back (Undo) and made again (Redo).
  /// </summary>
  public abstract partial class CommandBase
  {
    #region Private Attributes

    private readonly List<object> _RelatedSources = new List<object>();

    #endregion Private Attributes

    #region Public Properties

    /// <summary>
    /// Objects changed by this command, in the order they were registered.
    /// </summary>
    public IEnumerable<object> RelatedSources
    {
      get
      {
        return this._RelatedSources;
      }
    }

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    /// Registers an object changed by this command.
    /// </summary>
    /// <param name="_Source">Changed object.</param>
    protected void AddRelatedSource(object _Source)
    {
      this._RelatedSources.Add(_Source);
    }

    #endregion Protected Methods

    #region Public Abstract Members

    /// <summary>
    /// Takes the change back.
    /// </summary>
    public abstract void Undo();

    /// <summary>
    /// Makes the change again.
    /// </summary>
    public abstract void Redo();

    /// <summary>
    /// False for a command that cannot be taken back; the manager keeps such a command out of the
    /// undo history and only marks itself modified.
    /// </summary>
    public abstract bool IsUndoable { get; }

    #endregion Public Abstract Members
  }
}
