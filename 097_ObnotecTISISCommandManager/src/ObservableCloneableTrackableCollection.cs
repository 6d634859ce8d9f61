/*
 * Keeps an observable list of cloneable items and, once a CommandManager is attached, appends a
 * CollectionCopyCommand to it for each change. InitializeTrackable stores the manager and hands it
 * to existing TrackableBase items. The CollectionChanged handler hands it to items added later and
 * builds the command from clones of the added items and the removed items themselves. Changes made
 * while no manager is set are not recorded.
 */
using System.Collections.ObjectModel;
using System.Collections;
using System.Collections.Specialized;
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.CommandManager
{
  public class ObservableCloneableTrackableCollection<T> : ObservableCollection<T> where T : ICloneable
  {
    /// <summary>
    /// Null until InitializeTrackable or the setter assigns it; while null, OnCollectionChanged
    /// records nothing.
    /// </summary>
    private CommandManager commandManager;
    public ObservableCloneableTrackableCollection() : base()
    {
      this.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnCollectionChanged);
    }

    /// <summary>
    /// Items from _Collection are loaded before the handler is attached, so they raise no event and
    /// get no manager until InitializeTrackable runs.
    /// </summary>
    public ObservableCloneableTrackableCollection(IEnumerable<T> _Collection) : base(_Collection)
    {
      this.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnCollectionChanged);
    }

    public void InitializeTrackable(CommandManager _CommandManager)
    {
      this.commandManager = _CommandManager;
      IEnumerator<T> enumerator = this.Items.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
        T current = enumerator.Current;
          if ((object) current is TrackableBase)
            ((object) current as TrackableBase).InitializeTrackable(_CommandManager);
        }
      }
      finally
      {
        if (enumerator != null)
          enumerator.Dispose();
      }
    }

    public CommandManager CommandManager
    {
      get
      {
        return this.commandManager;
      }
      // Unlike InitializeTrackable, assigning here does not pass the manager to items already in
      // the collection.
      set
      {
        this.commandManager = value;
      }
    }

    /// <summary>
    /// Removes from the end one item at a time, so each removal raises its own event; three items
    /// yield three appended commands.
    /// </summary>
    public virtual void RemoveAll()
    {
      while (this.Count > 0)
        this.RemoveAt(this.Count - 1);
    }

    private void OnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
    {
      if (this.commandManager == null)
        return;
      // Added TrackableBase items get the same manager through InitializeTrackable.
      if (_E.NewItems != null)
      {
        IEnumerator enumerator = _E.NewItems.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
          object current = enumerator.Current;
            if (current is TrackableBase)
              (current as TrackableBase).InitializeTrackable(this.CommandManager);
          }
        }
        finally
        {
          IDisposable disposable = enumerator as IDisposable;
          if (disposable != null)
            disposable.Dispose();
        }
      }
      // objList1 receives clones of the added items, while objList2 receives the removed items
      // themselves; a Clone result that is not a T makes the cast throw InvalidCastException.
      List<T> objList1 = new List<T>();
      List<T> objList2 = new List<T>();
      if (_E.NewItems != null)
      {
        IEnumerator enumerator = _E.NewItems.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
          T item = (T) enumerator.Current;
          objList1.Add((T) item.Clone());
        }
    }
        finally
        {
          IDisposable disposable = enumerator as IDisposable;
          if (disposable != null)
            disposable.Dispose();
        }
      }
      if (_E.OldItems != null)
      {
        IEnumerator enumerator = _E.OldItems.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
          T item = (T) enumerator.Current;
          objList2.Add(item);
        }
      }
        finally
        {
          IDisposable disposable = enumerator as IDisposable;
          if (disposable != null)
            disposable.Dispose();
        }
      }
      this.commandManager.Append(new CollectionCopyCommand<T>(this, _E.Action, objList1, objList2, this.commandManager));
    }
  }
}
