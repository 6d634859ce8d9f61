/*
 * Tracks the motion, emergency and run state of one CNC path by polling. The constructor registers
 * the instance in PoolingService.PooledValueList, and Refresh is then called repeatedly. Refresh
 * reads the machine status block at most once per pooling interval and copies its fields into
 * properties. Property changes are queued on the WPF dispatcher, so subscribers hear of them on
 * the UI thread after the setter has already returned.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Obnotec.TISIS.MachineBackend.Data.Enum;
using Obnotec.TISIS.MachineBackend.Wrapper;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Pooling;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
  public partial class StatInfos : INotifyPropertyChanged, IAutoRefreshValue
  {
      public bool IsEnabled => RefreshEnabled;

    private EnumMotionStatInfo _Motion;

    public EnumMotionStatInfo Motion
    {
      get
      {
        return _Motion;
      }
      private set
      {
        // Notifies only on a real change, so repeated identical polls stay silent.
        if( value != _Motion )
        {
          _Motion = value;
          OnPropertyChanged();
        }
      }
    }

    private bool _Emergency;

    public bool Emergency
    {
      get
      {
        return _Emergency;
      }
      private set
      {
        if( value != _Emergency )
        {
          _Emergency = value;
          OnPropertyChanged();
        }
      }
    }

    private EnumRunStatInfo _Run;

    public EnumRunStatInfo Run
    {
      get
      {
        return _Run;
      }
      private set
      {
        if( value != _Run )
        {
          _Run = value;
          OnPropertyChanged();
        }
      }
    }

    /// <summary>
    /// Starts at DateTime.MinValue, so the first Refresh call passes the interval check and reads
    /// at once.
    /// </summary>
    private DateTime LastRefreshDateTime { get; set; }

    private readonly int _Path;

    public StatInfos( int _Path, TimeSpan _PoolingInterval )
    {
      this._Path = _Path;
      PoolingInterval = _PoolingInterval;
      // In simulation mode Refresh never reads, and the state keeps the values set in the
      // constructor.
      RefreshEnabled = Namc64API.Config.MachineType != Namc64API.MachineTypes.SimulationMode;
      // No subscribers exist yet, so this assignment queues no dispatcher call.
      Motion = (EnumMotionStatInfo)Namc64API.CicloActual.StatInfo.motion;
      PoolingService.PooledValueList.Add( this );
    }

    private TimeSpan _PoolingInterval;

    public TimeSpan PoolingInterval
    {
      get { return _PoolingInterval; }
      set { _PoolingInterval = value; }
    }

    private bool _RefreshEnabled;

    public bool RefreshEnabled
    {
      get { return _RefreshEnabled; }
      set { _RefreshEnabled = value; }
    }
    /// <summary>
    /// Returns true after any successful read, even if no property changed, and false when
    /// disabled, when called too early, or when the read fails.
    /// </summary>
    public bool Refresh()
    {
      bool lValueChanged = false;

      if( RefreshEnabled )
      {
        // With an interval of 500 ms and a last read at t, a call at t+400 ms does nothing, while
        // one at t+500 ms reads.
        if( DateTime.Compare(DateTime.Now, LastRefreshDateTime + PoolingInterval) >= 0 )
        {

          ushort lFlag = ( ushort )Namc64API.StatInfoFlags.N;

          Namc64API.ODBST lStatInfo = new Namc64API.ODBST();
          lStatInfo.datano = ( short )_Path;

          short lReturn = Namc64API.GetStatInfo( lFlag, lStatInfo );

          // The time is stamped even when the read fails, so a failing read is retried only after
          // a full interval.
          LastRefreshDateTime = DateTime.Now;
          if( lReturn == Convert.ToInt16(Namc64API.ErrorAceptado) )
          {

            Motion = ( EnumMotionStatInfo )lStatInfo.motion;
            Emergency = lStatInfo.emergency == ( short )Namc64API.Signals.Off;
            Run = ( EnumRunStatInfo )lStatInfo.run;
            // Only path 1 forwards its state through CicloActual.
            if( _Path == ( int )MachineDataBaseConstants.Path.Path1 )
            {
              CicloActual.SendData( CicloActual.SendDataItems.State );
            }


            lValueChanged = true;
          }
        }
      }
      return lValueChanged;
    }

    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged;
    public void OnPropertyChanged( [CallerMemberName]string _PropertyName = null )
    {
      if( PropertyChanged != null )
      {
        // BeginInvoke queues the handler asynchronously; it needs a running Application.Current.
        Application.Current.Dispatcher.BeginInvoke( System.Windows.Threading.DispatcherPriority.Normal,
         new System.Action( () =>
         {
           // Checked again because subscribers may have detached before the queued action runs.
           if( PropertyChanged != null )
             this.PropertyChanged( this, new PropertyChangedEventArgs( _PropertyName ) );
         } ) );

      }
    }

    #endregion
  }
}
