/*
 * Tracks the overall time span covered by every machine's state periods and exposes it as
 * SequenceStart and SequenceEnd. The list handler subscribes to each added machine's StatePeriods
 * and unsubscribes removed ones. The period handler widens the bounds on additions, and recomputes
 * them from scratch when a removed period sat on a bound. m_AttachedMachines remembers the
 * subscribed machines, because a Reset event carries no removed items. With no periods, the bounds
 * stay at the sentinels DateTime.MaxValue and DateTime.MinValue.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Linq;

namespace TISIS.i40.ViewModel {
  public class MachineListViewModel : ViewModelBase {
    public MachineListViewModel() {
      Machines = new ObservableCollection<MachineViewModel>();
      DetermineSequenceStart();
      DetermineSequenceEnd();
      Machines.CollectionChanged  += HandleMachineListChanged;
    }

    public override void Dispose() {
      foreach (MachineViewModel vm in Machines) {
        vm.Dispose();
      }
    }

    /// <summary>
    /// Treats each machine's first period as its earliest, so it relies on StatePeriods being in
    /// time order; sorting then puts the minimum first. Example: machines starting at 08:00 and
    /// 07:30 give SequenceStart 07:30, and with no periods at all it falls back to MaxValue.
    /// </summary>
    private void DetermineSequenceStart() {
      List<DateTime> dateTimeList = new List<DateTime>();
      foreach (MachineViewModel machine in Machines) {
        if (machine.StatePeriods.Count > 0) {
          dateTimeList.Add(machine.StatePeriods.First<MachineStatePeriodViewModel>().PeriodStart);
        }
      }
      dateTimeList.Sort(delegate(DateTime x, DateTime y) {
        return DateTime.Compare(x, y);
      });
      if (dateTimeList.Count > 0) {
        SequenceStart = dateTimeList.First<DateTime>();
      }
      else {
        SequenceStart = DateTime.MaxValue;
      }
    }

    /// <summary>
    /// Mirrors DetermineSequenceStart, using each machine's last PeriodEnd and keeping the latest.
    /// It falls back to MinValue when no machine has periods.
    /// </summary>
    private void DetermineSequenceEnd() {
      List<DateTime> dateTimeList = new List<DateTime>();
      foreach (MachineViewModel machine in Machines) {
        if (machine.StatePeriods.Count > 0) {
          dateTimeList.Add(machine.StatePeriods.Last<MachineStatePeriodViewModel>().PeriodEnd);
        }
      }
      dateTimeList.Sort(delegate(DateTime x, DateTime y) {
        return DateTime.Compare(x, y);
      });
      if (dateTimeList.Count > 0) {
        SequenceEnd = dateTimeList.Last<DateTime>();
      }
      else {
        SequenceEnd = DateTime.MinValue;
      }
    }

    private void HandleMachineListChanged(object sender, NotifyCollectionChangedEventArgs e) {
      if (e.NewItems != null) {
        foreach (object obj in e.NewItems) {
          MachineViewModel machine = obj as MachineViewModel;
          if (machine != null) {
            machine.StatePeriods.CollectionChanged += MachinesStatePeriodCollectionChanged;
            m_AttachedMachines.Add(machine);
            // A synthetic Add event over the machine's existing StatePeriods lets the period
            // handler fold them into the bounds. Periods already present never raise their own
            // events.
            NotifyCollectionChangedEventArgs newChange = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, machine.StatePeriods, 0);
            MachinesStatePeriodCollectionChanged(null, newChange);
          }
        }
      }
      if (e.OldItems != null) {
        foreach (object obj in e.OldItems) {
          MachineViewModel machine = obj as MachineViewModel;
          if (machine != null) {
            machine.StatePeriods.CollectionChanged -= MachinesStatePeriodCollectionChanged;
            m_AttachedMachines.Remove(machine);
          }
        }
        // A removed machine may have held the period that defined a bound, so both bounds are
        // recomputed.
        DetermineSequenceStart();
        DetermineSequenceEnd();
      }
      if (e.Action == NotifyCollectionChangedAction.Reset) {
        // Reset supplies no OldItems. Machines still in m_AttachedMachines but no longer in
        // Machines are found by comparison and unsubscribed.
        foreach (MachineViewModel machine in m_AttachedMachines) {
          if (!Machines.Contains(machine)) {
            machine.StatePeriods.CollectionChanged -= MachinesStatePeriodCollectionChanged;
          }
        }
        m_AttachedMachines.RemoveAll(machine => !Machines.Contains(machine));
        DetermineSequenceStart();
        DetermineSequenceEnd();
      }
    }

    private void MachinesStatePeriodCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
      if (e.NewItems != null) {
        foreach (object obj in e.NewItems) {
          MachineStatePeriodViewModel machine = obj as MachineStatePeriodViewModel;
          // An addition can only widen the span, so comparing each new period with the current
          // bounds is enough. The MaxValue and MinValue sentinels let any ordinary first period
          // set both bounds.
          if (machine != null && DateTime.Compare(machine.PeriodStart, SequenceStart) < 0) {
            SequenceStart = machine.PeriodStart;
          }
          if (machine != null && DateTime.Compare(SequenceEnd, machine.PeriodEnd) < 0) {
            SequenceEnd = machine.PeriodEnd;
          }
        }
      }
      if (e.OldItems != null) {
        foreach (object obj in e.OldItems) {
          MachineStatePeriodViewModel machine = obj as MachineStatePeriodViewModel;
          // A removed period can narrow the span only if it defined a bound, so a full
          // recomputation happens just when its start or end equals the current value.
          if (machine != null && DateTime.Compare(machine.PeriodStart, SequenceStart) == 0) {
            DetermineSequenceStart();
          }
          if (machine != null && DateTime.Compare(SequenceEnd, machine.PeriodEnd) == 0) {
            DetermineSequenceEnd();
          }
        }
      }
      if (e.Action == NotifyCollectionChangedAction.Reset) {
        DetermineSequenceEnd();
        DetermineSequenceStart();
      }
    }

    private DateTime m_SequenceStart = DateTime.MaxValue;

    public DateTime SequenceStart {
      get { return m_SequenceStart; }
      private set {
        // PropertyChanged is raised only when the value actually changes, so recomputations that
        // land on the same bound stay silent.
        if (DateTime.Compare(m_SequenceStart, value) != 0) {
          m_SequenceStart = value;
          OnPropertyChanged("SequenceStart");
        }
      }
    }

    private readonly List<MachineViewModel> m_AttachedMachines = new List<MachineViewModel>();

    private ObservableCollection<MachineViewModel> m_Machines;

    public ObservableCollection<MachineViewModel> Machines {
      get { return m_Machines; }
      set {
        m_Machines = value;
        OnPropertyChanged("Machines");
      }
    }

    private DateTime m_SequenceEnd = DateTime.MinValue;

    public DateTime SequenceEnd {
      get { return m_SequenceEnd; }
      private set {
        if (DateTime.Compare(m_SequenceEnd, value) != 0) {
          m_SequenceEnd = value;
          OnPropertyChanged("SequenceEnd");
        }
      }
    }
  }
}
