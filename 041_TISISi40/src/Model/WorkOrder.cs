/*
 * A work order tracks a set of machines and keeps three live totals from their production infos:
 * parts done, parts to produce, and estimated remaining time. Weak event managers watch each
 * machine's CurrentMachineInfos and the collection itself. A machine change recomputes all three
 * totals. A collection change moves handlers and recomputes the part counts. Replace the
 * collection only through Machines, so that handlers follow it, and call Dispose to detach them.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Obnotec.TISIS.Monitoring;

namespace TISIS.i40.Model
{
  public class WorkOrder : ModelBase
  {
    /*********************************************************************/
    #region Member

    private string m_Id;
    /// <summary>
    /// These totals are derived from the machines and written only by the Update methods, through
    /// private setters.
    /// </summary>
    private int m_PartsDone;
    private int m_PartsToProduce;
    private TimeSpan m_EstimatedRemainingTime;
    /// <summary>
    /// The watched collection. Assigning the field directly would leave handlers on the old
    /// machines and none on the new ones.
    /// </summary>
    private ObservableCollection<TRIMachine> m_Machines;

    #endregion
    /*********************************************************************/
    #region Creation, Destruction

    public WorkOrder()
    {
      // Going through the property attaches the collection-changed handler from the start.
      Machines = new ObservableCollection<TRIMachine>();
    }

    #endregion
    /*********************************************************************/
    #region Public methods

    public void AddMachine( TRIMachine _Machine )
    {
      // Duplicates are matched by MachineId, not by reference, so a second instance with the same
      // id is ignored.
      if ( _Machine == null || m_Machines.Any( m => m.MachineId == _Machine.MachineId ) )
        return;

      // Adding raises CollectionChanged, which attaches the machine handler and refreshes the part
      // counts.
      m_Machines.Add( _Machine );
    }

    public void RemoveMachine( TRIMachine _Machine )
    {
      if ( _Machine == null )
        return;

      // Removal uses the collection's default equality, not MachineId. If you hold a different
      // instance, use the id overload.
      m_Machines.Remove( _Machine );
    }

    public void RemoveMachine( int _MachineId )
    {
      TRIMachine machine = m_Machines.FirstOrDefault( m => m.MachineId == _MachineId );
      // When no machine has that id, null is passed and nothing is removed.
      RemoveMachine( machine );
    }

    public override void Dispose()
    {
      // Only handlers are detached here. The machines stay in the collection.
      if ( m_Machines != null )
      {
        foreach ( TRIMachine machine in m_Machines )
          PropertyChangedEventManager.RemoveHandler( machine, MachinePropertyChanged, "CurrentMachineInfos");

        CollectionChangedEventManager.RemoveHandler( m_Machines, MachinesCollectionChanged );
      }
    }

    #endregion
    /*********************************************************************/
    #region Properties

    public int PartsDone
    {
      private set
      {
        m_PartsDone = value;
        OnPropertyChanged();
      }
      get => m_PartsDone;
    }

    public int PartsToProduce
    {
      private set
      {
        m_PartsToProduce = value;
        OnPropertyChanged();
      }
      get => m_PartsToProduce;
    }

    public string Id
    {
      set
      {
        m_Id = value;
        OnPropertyChanged();
      }
      get => m_Id;
    }

    // Machines

    public ObservableCollection<TRIMachine> Machines
    {
      set
      {
        // Remove event handlers and modify data model

        if ( m_Machines != null )
        {
          // The old machines are unhooked first so they stop recomputing this order's totals.
          foreach ( TRIMachine machine in m_Machines )
            PropertyChangedEventManager.RemoveHandler( machine, MachinePropertyChanged, "CurrentMachineInfos");

          CollectionChangedEventManager.RemoveHandler( m_Machines, MachinesCollectionChanged );
        }

        m_Machines = value;

        // Add event handlers and modify data model

        if ( m_Machines != null )
        {
          foreach( TRIMachine machine in m_Machines )
            PropertyChangedEventManager.AddHandler( machine, MachinePropertyChanged, "CurrentMachineInfos");

          CollectionChangedEventManager.AddHandler( m_Machines, MachinesCollectionChanged );
        }

        // Totals are not recomputed here. They refresh on the next collection or machine change.
        OnPropertyChanged();
      }

      get => m_Machines;
    }

    public TimeSpan EstimatedRemainingTime
    {
      private set
      {
        m_EstimatedRemainingTime = value;
        OnPropertyChanged();
      }

      get => m_EstimatedRemainingTime;
    }

    #endregion
    /*********************************************************************/
    #region Private methods

    private void MachinePropertyChanged( object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs )
    {
      // Any CurrentMachineInfos change recomputes every total from scratch across all machines.
      UpdatePartsToProduce();
      UpdatePartsDone();
      UpdateEstimatedRemainingTime();
    }

    private void MachinesCollectionChanged( object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs )
    {
      // Mange event handlers

      if ( _NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add )
      {
        foreach ( TRIMachine machine in _NotifyCollectionChangedEventArgs.NewItems )
          PropertyChangedEventManager.AddHandler( machine, MachinePropertyChanged, "CurrentMachineInfos");
      }
      else if ( _NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Remove )
      {
        foreach ( TRIMachine machine in _NotifyCollectionChangedEventArgs.OldItems )
          PropertyChangedEventManager.RemoveHandler( machine, MachinePropertyChanged, "CurrentMachineInfos");
      }

      // A Reset lists no old items, so the loop walks the collection's current contents.
      if ( _NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Reset )
      {
        foreach ( TRIMachine machine in m_Machines )
          PropertyChangedEventManager.RemoveHandler( machine, MachinePropertyChanged, "CurrentMachineInfos");
      }

      // Only the part counts are refreshed here. EstimatedRemainingTime changes on the next
      // machine property change.
      UpdatePartsToProduce();
      UpdatePartsDone();
    }

    private void UpdatePartsDone()
    {
      int partsDone = 0;
      // Missing infos count as zero. Machines with 30 and 12 parts done plus one without infos
      // give 42.
      foreach ( TRIMachine machine in m_Machines )
        partsDone += machine.CurrentMachineInfos?.ProductionInfos?.PartDone ?? 0;

      PartsDone = partsDone;
    }

    private void UpdatePartsToProduce()
    {
      int partsToProduce = 0;
      // Summed like parts done: missing infos count as zero.
      foreach ( TRIMachine machine in m_Machines )
        partsToProduce += machine.CurrentMachineInfos?.ProductionInfos?.PartToDo ?? 0;

      PartsToProduce = partsToProduce;
    }

    private void UpdateEstimatedRemainingTime()
    {
      TimeSpan estimatedRemainingTime = TimeSpan.Zero;

      foreach ( TRIMachine machine in m_Machines )
      {
        // Machines without production infos add no time.
        if ( machine.CurrentMachineInfos?.ProductionInfos == null )
          continue;

        // With PartToDo 100, PartDone 40 and PartTime 3, this gives 60 × 3 = 180 seconds.
        var partsToDo = machine.CurrentMachineInfos.ProductionInfos.PartToDo - machine.CurrentMachineInfos.ProductionInfos.PartDone;
        TimeSpan estimatedMachineTime = TimeSpan.FromSeconds( machine.CurrentMachineInfos.ProductionInfos.PartTime * partsToDo );

        // The order's estimate is the longest single machine time, not a sum. Machines at 180 s
        // and 60 s give 180 s.
        if ( estimatedMachineTime > estimatedRemainingTime )
          estimatedRemainingTime = estimatedMachineTime;
      }

      EstimatedRemainingTime = estimatedRemainingTime;
    }

    #endregion
  }
}
