using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// One change of an <see cref="ObservableCloneableTrackableCollection{T}"/>. The added items are
  /// held as clones and the removed items as references, without indexes: Undo removes items equal
  /// to the added ones and appends the removed ones; Redo does the opposite and adds fresh clones, so
  /// the recorded clones are never put into the collection themselves.
  /// </summary>
  public class CollectionCopyCommand<T> : CommandBase where T : ICloneable
  {
    #region Private Attributes

    private readonly ObservableCloneableTrackableCollection<T> _Collection;
    private readonly NotifyCollectionChangedAction _Action;
    private readonly List<T> _NewItems;
    private readonly List<T> _OldItems;
    private readonly CommandManager _CommandManager;

    #endregion Private Attributes

    #region Constructor

    public CollectionCopyCommand(ObservableCloneableTrackableCollection<T> _Collection, NotifyCollectionChangedAction _Action, List<T> _NewItems, List<T> _OldItems, CommandManager _CommandManager)
    {
      this._Collection = _Collection;
      this._Action = _Action;
      this._NewItems = _NewItems;
      this._OldItems = _OldItems;
      this._CommandManager = _CommandManager;
      this.AddRelatedSource(_Collection);
    }

    #endregion Constructor

    #region Public Methods

    /// <summary>
    /// The collection changes made here are not recorded again.
    /// </summary>
    public override void Undo()
    {
      using (new TemporarySuspendHelper(this._CommandManager))
      {
        foreach (T item in this._NewItems)
        {
          this._Collection.Remove(item);
        }
        foreach (T item in this._OldItems)
        {
          this._Collection.Add(item);
        }
      }
    }

    public override void Redo()
    {
      using (new TemporarySuspendHelper(this._CommandManager))
      {
        foreach (T item in this._OldItems)
        {
          this._Collection.Remove(item);
        }
        foreach (T item in this._NewItems)
        {
          this._Collection.Add((T)item.Clone());
        }
      }
    }

    #endregion Public Methods

    #region Public Properties

    /// <summary>
    /// A Reset (Clear) carries no items, so it cannot be taken back.
    /// </summary>
    public override bool IsUndoable
    {
      get
      {
        return this._Action != NotifyCollectionChangedAction.Reset;
      }
    }

    #endregion Public Properties
  }
}
