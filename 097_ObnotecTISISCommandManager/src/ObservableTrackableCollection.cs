#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

#endregion using

namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// <see cref="System.Collections.ObjectModel.ObservableCollection{T}"/>, kterà podporuje správu Undo a Redo akcù.
  /// </summary>
  public partial class ObservableTrackableCollection<T> : ObservableCollection<T>
  {
    #region Private Attributs

    private CommandManager _CommandManager;

    #endregion Private Attributs

    #region Constructor

    /// <summary>
    /// Inicializuje novou instanci tøídy.
    /// </summary>
    public ObservableTrackableCollection()
      : base()
    {
      // Items copied by the base constructor raise no CollectionChanged, so they are never
      // recorded and not initialized until InitializeTrackable runs.
      this.CollectionChanged += this.OnCollectionChanged;
    }

    /// <summary>
    /// Inicializuje novou instanci tøídy, která obsahuje prvky zkopírované z urèené kolekce.
    /// </summary>
    /// <param name="_Collection">Kolekce z níž se udìlá kopie.</param>
    public ObservableTrackableCollection(IEnumerable<T> _Collection)
      : base(_Collection)
    {
      this.CollectionChanged += this.OnCollectionChanged;
    }

    #endregion Constructor

    #region Public Methods

    /// <summary>
    /// Inicializuje aktuální objekt pro správu příkazů Undo a Redo.
    /// </summary>
    /// <param name="_CommandManager">Objekt <see cref="Obnotec.TISIS.CommandManager.CommandManager"/> pro správu požadavků o Undo a Redo.</param>
    public void InitializeTrackable(CommandManager _CommandManager)
    {
      this._CommandManager = _CommandManager;

      // Items added while no manager was set were skipped by OnCollectionChanged, so this loop
      // gives them the manager now.
      foreach (T _Item in this.Items)
      {
        if (_Item is TrackableBase)
        {
          (_Item as TrackableBase).InitializeTrackable(_CommandManager);
        }
      }
    }

    #endregion Public Methods

    #region Public Properties

    /// <summary>
    /// Pøístup k objektu <see cref="Obnotec.TISIS.CommandManager.CommandManager"/> pro správu požadavkù o Undo a Redo.
    /// </summary>
    public CommandManager CommandManager
    {
      get
      {
        return this._CommandManager;
      }
      set
      {
        // Unlike InitializeTrackable, this setter does not pass the manager to items already in
        // the list.
        this._CommandManager = value;
      }
    }

    #endregion Public Properties

    #region Public Virtual Methodes

    /// <summary>
    /// Vymaže z kolekce všechny prvky se zaznamenáním tohoto požadavku do objektu <see cref="Obnotec.TISIS.CommandManager.CommandManager"/> pøíkazù Undo a Redo.
    /// </summary>
    public virtual void RemoveAll()
    {
      // Removes items one by one from the end so that each removal raises its own Remove event and
      // is recorded. Clear would raise a single Reset with no OldItems. An empty list raises
      // nothing.
      while (this.Count > 0)
      {
        this.RemoveAt(this.Count - 1);
      }
    }
    #endregion Public Virtual Methodes

    #region Private Methodes

    /// <summary>
    /// Implementace události <see cref="System.Collections.ObjectModel.ObservableCollection{T}.CollectionChanged"/>.
    /// </summary>
    /// <param name="sender">Objekt, který je zdrojem události.</param>
    /// <param name="e">Argumenty události.</param>
    private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      // Without a manager, changes are not recorded and new items are not initialized.
      if (this._CommandManager != null)
      {
        //
        // Pøiøazení TrackableBase pøi pøidání do kolekce.
        //
        if (e.NewItems != null)
        {
          // New items get the manager before the change is recorded. This also covers Replace.
          foreach (var _Item in e.NewItems)
          {
            if (_Item is TrackableBase)
            {
              (_Item as TrackableBase).InitializeTrackable(this.CommandManager);
            }
          }
        }

        // Every action, including Move and Reset, is recorded with both item lists and indexes as
        // the event gave them.
        this._CommandManager.ExecuteCommand(new CollectionChangedCommand<T>(this, e.Action, e.NewItems, e.NewStartingIndex, e.OldItems, e.OldStartingIndex));
      }
    }

    #endregion Private Methodes
  }
}
