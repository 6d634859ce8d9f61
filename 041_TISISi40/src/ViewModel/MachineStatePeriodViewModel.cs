/*
 * Two plain view-models for machine state data. MachineStateDurationViewModel pairs an
 * EnumMachineState with a numeric Time. MachineStatePeriodViewModel places a state between
 * PeriodStart and PeriodEnd, with optional info and work-order text. Each setter stores the value
 * and raises PropertyChanged for binding, while the constructors fill the fields directly, so
 * construction raises no notifications.
 */
using System;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.ViewModel {
  public class MachineStateDurationViewModel : ViewModelBase {
    /// <summary>
    /// _Info defaults to an empty string, so Info is null only if null is passed or assigned
    /// explicitly.
    /// </summary>
    public MachineStateDurationViewModel(double _Time, EnumMachineState _MachineState, string _Info = "") {
      m_Time = _Time;
      m_MachineState = _MachineState;
      m_Info = _Info;
    }

    private double m_Time;

    public double Time {
      get { return m_Time; }
      set {
        if (m_Time != value) {
          m_Time = value;
          OnPropertyChanged("Time");
        }
      }
    }

    private EnumMachineState m_MachineState;

    public EnumMachineState MachineState {
      get { return m_MachineState; }
      set {
        if (m_MachineState != value) {
          m_MachineState = value;
          OnPropertyChanged("MachineState");
        }
      }
    }

    private string m_Info;

    public string Info {
      get { return m_Info; }
      set {
        if (m_Info != value) {
          m_Info = value;
          OnPropertyChanged("Info");
        }
      }
    }
  }


  /// <summary>
  /// MachineListViewModel reads PeriodStart and PeriodEnd of these objects to compute the overall
  /// span across machines.
  /// </summary>
  public class MachineStatePeriodViewModel : ViewModelBase {
    public MachineStatePeriodViewModel(DateTime _PeriodStart, DateTime _PeriodEnd, EnumMachineState _MachineState, string _Info = "", string _WorkOrderId = "") {
      m_PeriodStart = _PeriodStart;
      m_PeriodEnd = _PeriodEnd;
      m_MachineState = _MachineState;
      m_Info = _Info;
      m_WorkOrderId = _WorkOrderId;
    }

    private DateTime m_PeriodStart;

    public DateTime PeriodStart {
      get { return m_PeriodStart; }
      set {
        // DateTime equality compares ticks only, so a value that differs only in Kind counts as
        // unchanged and raises nothing.
        if (m_PeriodStart != value) {
          m_PeriodStart = value;
          OnPropertyChanged("PeriodStart");
        }
      }
    }
    private DateTime m_PeriodEnd;

    public DateTime PeriodEnd {
      get { return m_PeriodEnd; }
      set {
        if (m_PeriodEnd != value) {
          m_PeriodEnd = value;
          OnPropertyChanged("PeriodEnd");
        }
      }
    }
    private EnumMachineState m_MachineState;

    public EnumMachineState MachineState {
      get { return m_MachineState; }
      set {
        if (m_MachineState != value) {
          m_MachineState = value;
          OnPropertyChanged("MachineState");
        }
      }
    }
    private string m_Info;

    public string Info {
      get { return m_Info; }
      set {
        if (m_Info != value) {
          m_Info = value;
          OnPropertyChanged("Info");
        }
      }
    }
    private string m_WorkOrderId;

    public string WorkOrderId {
      get { return m_WorkOrderId; }
      set {
        // Unlike the other setters, this one raises PropertyChanged on every assignment, even when
        // the value is the same.
        m_WorkOrderId = value;
        OnPropertyChanged("WorkOrderId");
      }
    }
  }
}
