/*
 * Holds the main window's state: a list of machine view models, the work orders that group
 * machines, the date range and the selected machine. The constructor wires a discovery service to
 * a machine manager that receives this object, loads offline machines and starts a 30-second
 * timer. Each tick re-queries every machine for the current date range on the UI thread. Machines
 * entering or leaving the list are watched for connection and production changes, which move them
 * between work orders. Work orders are created on first use and dropped once they are empty.
 */
namespace TISIS.i40
{
  using System;
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using System.ComponentModel;
  using System.Linq;
  using System.Runtime.CompilerServices;
  using System.Threading;
  using System.Threading.Tasks;
  using System.Windows;
  using Obnotec.TISIS.Monitoring;
  using Obnotec.TISIS.Services.SolroTro;
  using Obnotec.TISIS.Services.SolroTro.ProxyFactory;
  using SolroTro.ServiceInterface;

  using Controls.DateRange;
  using TISIS.i40.Utilities;
  using System.IO;
  using TISIS.i40.Configuration;
  using TISIS.i40.Model;
  using TISIS.i40.ViewModel;

  public class MainViewModel : INotifyPropertyChanged, IDisposable
  {
    /// <summary>
    /// Interval between automatic refreshes in milliseconds: 30000 ms is 30 s.
    /// </summary>
    private const int DATA_AUTO_REFRESH_DELAY = 30000;

    private readonly IMachineManager m_MachineManager;
    private readonly TRIServiceProxyFactory m_ServiceProxyFactory;
    private readonly IThreadingManager m_ThreadingManager;
    private DateRange m_DateRange;
    private readonly SolroTroDiscoveryService m_DiscoveryService;
    private ObservableCollection<TRIMachine> m_MachineMonitors;
    private MachineListViewModel m_MachinesOEE;

    private readonly INetworkManager m_NetworkManager;
    private DateTime m_SelectedDate;
    private MachineViewModel m_SelectedOEEMachine;
    private ObservableCollection<WorkOrder> m_WorkOrders;
    private EnumDateRangeSelectorType m_SelectionType;
    private Timer m_UpdateMachineTimer;

    public MainViewModel()
    {
      // Assigned through the property so MachinesOnCollectionChanged gets subscribed; the weak
      // handler added next tracks work orders for the same list.
      MachinesOEE = new MachineListViewModel();
      CollectionChangedEventManager.AddHandler(MachinesOEE.Machines, MachineCollectionChanged);

      m_WorkOrders = new ObservableCollection<WorkOrder>();

      m_MachineMonitors = new ObservableCollection<TRIMachine>();
      m_MachineManager = new Services.SolroTro.MachineManager(this);
      m_NetworkManager = new NetworkManager();
      m_ThreadingManager = new Services.SolroTro.ThreadingManager();

      // The first range covers today from 00:00:00 up to one tick before midnight,
      // 23:59:59.9999999.
      DateRange = new DateRange(DateTime.Today, DateTime.Today.AddDays(1).AddTicks(-1), DateTimeKind.Local);
      SelectedDate = DateTime.Today;
      SelectionType = EnumDateRangeSelectorType.Week;

      m_ServiceProxyFactory = new TRIServiceProxyFactory();
      m_DiscoveryService = new SolroTroDiscoveryService(null);
      // The discovery service gets the same managers and proxy factory that this class exposes,
      // and uses the Wcf service type.
      m_DiscoveryService.Initialize(m_MachineManager, m_ThreadingManager, m_NetworkManager, m_ServiceProxyFactory, EnumServiceType.Wcf);
      m_DiscoveryService.Start();

      ((Services.SolroTro.MachineManager)m_MachineManager).LoadOfflineMachines();

      // A due time of 0 fires the first refresh at once on a thread-pool thread, then every 30 s.
      m_UpdateMachineTimer = new Timer(UpdateMachineTick, null, 0, DATA_AUTO_REFRESH_DELAY);
    }

    private void MachineCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
    {
      // Only Add, Remove and Reset are handled; Replace and Move leave work orders untouched.
      if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Add)
      {
        foreach (MachineViewModel machineViewModel in _NotifyCollectionChangedEventArgs.NewItems)
        {
          if (machineViewModel.TRIMachine != null)
          {
            // The empty property name subscribes to every property change of the machine, so
            // MachinePropertyChanged sees both IsConnected and CurrentMachineInfos.
            PropertyChangedEventManager.AddHandler(machineViewModel.TRIMachine, MachinePropertyChanged, "");
          }

          string workOrderId = machineViewModel.TRIMachine?.CurrentMachineInfos?.ProductionInfos?.WorkOrderId;
          if (!String.IsNullOrEmpty(workOrderId))
          {
            // A machine whose production infos carry a work order id joins that order, which is
            // created on first sight. For example, two machines reporting the same id end up in
            // one WorkOrder.
            WorkOrder workOrder = WorkOrders.FirstOrDefault(wo => wo.Id == workOrderId);
            if (workOrder == null)
            {
              workOrder = new WorkOrder()
                          {
                            Id = workOrderId
                          };
              WorkOrders.Add(workOrder);
            }
            workOrder.AddMachine(machineViewModel.TRIMachine);
          }
        }
      }
      else if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Remove)
      {
        foreach (MachineViewModel machineViewModel in _NotifyCollectionChangedEventArgs.OldItems)
        {
          if (machineViewModel.TRIMachine != null)
          {
            PropertyChangedEventManager.RemoveHandler(machineViewModel.TRIMachine, MachinePropertyChanged, "");
          }

          string workOrderId = machineViewModel.TRIMachine?.CurrentMachineInfos?.ProductionInfos?.WorkOrderId;
          if (!String.IsNullOrEmpty(workOrderId))
          {
            WorkOrder workOrder = WorkOrders.FirstOrDefault(wo => wo.Id == workOrderId);
            if (workOrder != null)
            {
              workOrder.RemoveMachine(machineViewModel.TRIMachine);
              // A work order with no machines left is dropped from the list.
              if (workOrder.Machines.Count <= 0)
              {
                WorkOrders.Remove(workOrder);
              }
            }
          }
        }
      }
      else if (_NotifyCollectionChangedEventArgs.Action == NotifyCollectionChangedAction.Reset)
      {
        // A Reset carries no old items, so the current contents of the list are walked instead.
        foreach (MachineViewModel machineViewModel in m_MachinesOEE.Machines)
        {
          if (machineViewModel.TRIMachine != null)
          {
            PropertyChangedEventManager.RemoveHandler(machineViewModel.TRIMachine, MachinePropertyChanged, "");
          }

          string workOrderId = machineViewModel.TRIMachine?.CurrentMachineInfos?.ProductionInfos?.WorkOrderId;
          if (!String.IsNullOrEmpty(workOrderId))
          {
            WorkOrder workOrder = WorkOrders.FirstOrDefault(wo => wo.Id == workOrderId);
            if (workOrder != null)
            {
              workOrder.RemoveMachine(machineViewModel.TRIMachine);
              if (workOrder.Machines.Count <= 0)
              {
                WorkOrders.Remove(workOrder);
              }
            }
          }
        }
      }
    }

    private void MachinePropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
    {
      TRIMachine machine = _Sender as TRIMachine;
      if (machine == null)
      {
        return;
      }

      // Only a disconnect changes work orders; a reconnect does nothing until new machine infos
      // arrive.
      if (_PropertyChangedEventArgs.PropertyName == "IsConnected")
      {
        if (!machine.IsConnected)
        {
          RemoveMachineFromWorkOrders(machine);
          return;
        }
      }
      else if (_PropertyChangedEventArgs.PropertyName == "CurrentMachineInfos")
      {
        // The id is read on the raising thread. The grouping then runs on the dispatcher thread,
        // where the nested Invoke calls execute inline.
        string workOrderId = machine.CurrentMachineInfos?.ProductionInfos?.WorkOrderId;

        Application.Current.Dispatcher.Invoke(
          () =>
          {
        if (!String.IsNullOrEmpty(workOrderId))
        {
          WorkOrder workOrder = WorkOrders.FirstOrDefault(wo => wo.Id == workOrderId);
          // Example: a machine in order "A" now reports "B". If "B" is new, the machine is first
          // taken out of every order, so "A" is dropped if it empties, and "B" is created. If "B"
          // exists without it, it is likewise removed elsewhere first. In both cases it is then
          // added to "B".
          if (workOrder == null)
          {
            RemoveMachineFromWorkOrders(machine);
            workOrder = new WorkOrder()
                        {
                          Id = workOrderId
                        };
            Application.Current.Dispatcher.Invoke(
              () =>
                {
                  WorkOrders.Add(workOrder);
                });
          }
          else if (!workOrder.Machines.Any(m => m.MachineId == machine.MachineId))
          {
            RemoveMachineFromWorkOrders(machine);
          }

          Application.Current.Dispatcher.Invoke(
            () =>
              {
                workOrder.AddMachine(machine);
              });
        }
        else
        {
          // An empty or missing id means the machine belongs to no work order.
          RemoveMachineFromWorkOrders(machine);
        }
          });
      }
    }

    private void RemoveMachineFromWorkOrders(TRIMachine _Machine)
    {
      // Invoke blocks the caller until the UI thread has finished the removal.
      Application.Current.Dispatcher.Invoke(
        () =>
          {
            // Empty orders are gathered first and removed afterwards, because removing from
            // WorkOrders while enumerating it throws.
            var workOrderToRemove = new System.Collections.Generic.List<WorkOrder>();
            foreach (WorkOrder workOrder in WorkOrders)
            {
              workOrder.RemoveMachine(_Machine.MachineId);
              if (workOrder.Machines.Count <= 0)
              {
                workOrderToRemove.Add(workOrder);
              }
            }
            foreach (WorkOrder workOrder in workOrderToRemove)
            {
              WorkOrders.Remove(workOrder);
            }
          });
    }

    public void RemoveOfflineMachine(MachineViewModel _MachineViewModel)
    {
      string dbDir = Environment.ExpandEnvironmentVariables(Settings.Default.AppSettings.OEEMachineDBDirectory);
      // Removing from the list raises the Remove notification, which unhooks the machine and
      // updates its work order. The monitor is then dropped from the manager, and the machine's
      // "<MachineId>.db" file in the configured directory is deleted; a failed delete is ignored.
      _MachineViewModel.Dispose();
      m_MachinesOEE.Machines.Remove(_MachineViewModel);
      m_MachineManager.RemoveMachineMonitor(_MachineViewModel.TRIMachine);
      string dbFile = Path.GetFullPath(Path.Combine(dbDir, $"{_MachineViewModel.MachineId}.db"));
      try
      {
        if (File.Exists(dbFile))
        {
          File.Delete(dbFile);
        }
      }
      catch (Exception)
      {
      }
    }

    public void OnLoaded()
    {
      UpdateDateRange();
      // With no machines FirstOrDefault yields null, which the setter ignores.
      SelectedOEEMachine = MachinesOEE.Machines.FirstOrDefault();
    }

    public void UpdateDateRange()
    {
      UpdateDateRange(DateRange);
    }

    public void UpdateDateRange(DateRange _DateRange)
    {
      if (MachinesOEE?.Machines != null)
      {

        // ToList takes a snapshot, so machines added or removed during the updates do not break
        // the loop; OfType also skips null entries.
        foreach (MachineViewModel machine in MachinesOEE.Machines.ToList().OfType<MachineViewModel>())
        {
          UpdateDataRange(machine, _DateRange);
        }
      }
    }

    private void UpdateDataRange(MachineViewModel _MachineViewModel, DateRange _DateRange)
    {
      // All four queries use the same start and end, so every chart of a machine covers one range.
      _MachineViewModel.UpdateMachineStateSummary(_DateRange.StartDate, _DateRange.EndDate);
      _MachineViewModel.UpdateMachineStates(_DateRange.StartDate, _DateRange.EndDate);
      _MachineViewModel.UpdateOEEIndicator(_DateRange.StartDate, _DateRange.EndDate);
      _MachineViewModel.UpdateDailyOEEIndicators(_DateRange.StartDate, _DateRange.EndDate);
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    private void UpdateMachineTick(object _State)
    {
      // Ticks arrive on a thread-pool thread. Without an application or dispatcher, for example
      // during shutdown, the tick is skipped.
      if (Application.Current?.Dispatcher == null)
      {
        return;
      }

      if (Application.Current.Dispatcher.CheckAccess())
      {
        UpdateDateRange();
      }
      else
      {
        // BeginInvoke queues the refresh without blocking the timer thread.
        Application.Current.Dispatcher.BeginInvoke(
          new Action(
            () =>
            {
              UpdateDateRange();
            }));
      }
    }

    #region public properties

    public ObservableCollection<WorkOrder> WorkOrders
    {
      get
      {
        return m_WorkOrders;
      }
      set
      {
        // The handlers always read through this property, so after a replacement they work on the
        // new collection.
        m_WorkOrders = value;
        OnPropertyChanged();
      }
    }

    public IThreadingManager ThreadingManager
    {
      get
      {
        return m_ThreadingManager;
      }
    }

    public INetworkManager NetworkManager
    {
      get
      {
        return m_NetworkManager;
      }
    }

    public TRIServiceProxyFactory ServiceProxyFactory
    {
      get
      {
        return m_ServiceProxyFactory;
      }
    }

    public ObservableCollection<TRIMachine> MachineMonitors
    {
      get
      {
        return m_MachineMonitors;
      }
      set
      {
        m_MachineMonitors = value;
        OnPropertyChanged();
      }
    }

    public IMachineManager MachineManager
    {
      get
      {
        return m_MachineManager;
      }
    }

    public MachineListViewModel MachinesOEE
    {
      get
      {
        return m_MachinesOEE;
      }
      set
      {
        // SelectedOEEMachine ignores null, so this leaves the current selection as it is.
        SelectedOEEMachine = null;
        if (m_MachinesOEE?.Machines != null)
        {
          // Only this handler moves to the new list; the work-order handler added in the
          // constructor remains on the list it was given.
          m_MachinesOEE.Machines.CollectionChanged -= MachinesOnCollectionChanged;
        }
        m_MachinesOEE = value;
        if (m_MachinesOEE?.Machines != null)
        {
          m_MachinesOEE.Machines.CollectionChanged += MachinesOnCollectionChanged;
        }
        OnPropertyChanged();
      }
    }

    private void MachinesOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
    {
      // Runs on every change, but the selection is reset only while the list holds at most one
      // machine. For example, the first machine added is selected and a second one leaves the
      // selection alone. An emptied list keeps the old selection, because null is ignored.
      if (m_MachinesOEE.Machines.Count <= 1)
      {
        SelectedOEEMachine = m_MachinesOEE.Machines.FirstOrDefault();
      }
    }

    public DateRange DateRange
    {
      get
      {
        return m_DateRange;
      }
      set
      {
        // On the first assignment the field is null, so the comparison yields null rather than
        // true and the range is stored.
        if (m_DateRange?.Equals(value) == true)
        {
          return;
        }
        m_DateRange = value;
        OnPropertyChanged();
        // Every new range re-queries all machines.
        UpdateDateRange();
      }
    }

    public DateTime SelectedDate
    {
      get
      {
        return m_SelectedDate;
      }
      set
      {
        if (m_SelectedDate == value)
        {
          return;
        }
        m_SelectedDate = value;
        OnPropertyChanged();
      }
    }

    public MachineViewModel SelectedOEEMachine
    {
      get
      {
        return m_SelectedOEEMachine;
      }
      set
      {
        // Null and the same instance are ignored, so the selection can be replaced but never
        // cleared.
        if (value == null || ReferenceEquals(m_SelectedOEEMachine, value))
        {
          return;
        }

        m_SelectedOEEMachine = value;
        OnPropertyChanged();
      }
    }

    public EnumDateRangeSelectorType SelectionType
    {
      get
      {
        return m_SelectionType;
      }
      set
      {
        if (m_SelectionType == value)
        {
          return;
        }

        m_SelectionType = value;
        OnPropertyChanged();
      }
    }

    #endregion public properties

    #region IDisposable

    public void Dispose()
    {
      // Discovery stops first so no new machines appear. The timer is disposed before the list so
      // no refresh is queued while the list is being disposed.
      m_DiscoveryService.Stop();

      m_UpdateMachineTimer.Dispose();

      MachinesOEE.Dispose();

      // Monitors are disconnected in parallel over a snapshot of MachineMonitors.
      Parallel.ForEach(
        MachineMonitors.ToList(),
        (currentMachineMonitor) => { currentMachineMonitor.Disconnect(); });
    }

    #endregion IDisposable

    public event PropertyChangedEventHandler PropertyChanged;
  }
}
