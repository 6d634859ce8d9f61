using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// One change of an <see cref="ObservableTrackableCollection{T}"/>, recorded with the item lists and
  /// indexes of its CollectionChanged event. Undo applies the opposite change, Redo the change again.
  /// </summary>
  public class CollectionChangedCommand<T> : CommandBase
  {
    #region Private Attributes

    private readonly ObservableTrackableCollection<T> _Collection;
    private readonly NotifyCollectionChangedAction _Action;
    private readonly List<T> _NewItems = new List<T>();
    private readonly int _NewIndex;
    private readonly List<T> _OldItems = new List<T>();
    private readonly int _OldIndex;

    #endregion Private Attributes

    #region Constructor

    public CollectionChangedCommand(ObservableTrackableCollection<T> _Collection, NotifyCollectionChangedAction _Action, IList _NewItems, int _NewIndex, IList _OldItems, int _OldIndex)
    {
      this._Collection = _Collection;
      this._Action = _Action;
      this._NewIndex = _NewIndex;
      this._OldIndex = _OldIndex;
      if (_NewItems != null)
      {
        foreach (object item in _NewItems)
        {
          this._NewItems.Add((T)item);
        }
      }
      if (_OldItems != null)
      {
        foreach (object item in _OldItems)
        {
          this._OldItems.Add((T)item);
        }
      }
      this.AddRelatedSource(_Collection);
    }

    #endregion Constructor

    #region Public Methods

    public override void Undo()
    {
      switch (this._Action)
      {
        case NotifyCollectionChangedAction.Add:
          for (int i = 0; i < this._NewItems.Count; i++)
          {
            this._Collection.RemoveAt(this._NewIndex);
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          for (int i = 0; i < this._OldItems.Count; i++)
          {
            this._Collection.Insert(this._OldIndex + i, this._OldItems[i]);
          }
          break;
        case NotifyCollectionChangedAction.Replace:
          for (int i = 0; i < this._OldItems.Count; i++)
          {
            this._Collection[this._OldIndex + i] = this._OldItems[i];
          }
          break;
        case NotifyCollectionChangedAction.Move:
          this._Collection.Move(this._NewIndex, this._OldIndex);
          break;
      }
    }

    public override void Redo()
    {
      switch (this._Action)
      {
        case NotifyCollectionChangedAction.Add:
          for (int i = 0; i < this._NewItems.Count; i++)
          {
            this._Collection.Insert(this._NewIndex + i, this._NewItems[i]);
          }
          break;
        case NotifyCollectionChangedAction.Remove:
          for (int i = 0; i < this._OldItems.Count; i++)
          {
            this._Collection.RemoveAt(this._OldIndex);
          }
          break;
        case NotifyCollectionChangedAction.Replace:
          for (int i = 0; i < this._NewItems.Count; i++)
          {
            this._Collection[this._NewIndex + i] = this._NewItems[i];
          }
          break;
        case NotifyCollectionChangedAction.Move:
          this._Collection.Move(this._OldIndex, this._NewIndex);
          break;
        case NotifyCollectionChangedAction.Reset:
          this._Collection.Clear();
          break;
      }
    }

    #endregion Public Methods

    #region Public Properties

    /// <summary>
    /// A Reset (Clear) carries no old items, so it cannot be taken back.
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
