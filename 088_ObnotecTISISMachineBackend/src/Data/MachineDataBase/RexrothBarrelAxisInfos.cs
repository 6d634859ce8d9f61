/*
 * Holds the live data points of one named barrel axis under a CncInfos context and raises change
 * notifications for its properties. For position, speed, status and both temperatures, the
 * constructor pairs a raw integer point with a computed point. The computed point's callback reads
 * the raw point and scales or decodes it, and every point uses the CncInfos pooling interval.
 * Ready, ActualBarrelPosition and IsSelected are single points with no computed partner. Decoding
 * the status also rewrites IsInReferencePosition, so that flag reflects the last status callback
 * rather than only construction.
 */
using System.Windows;
using System.ComponentModel;
using System.Runtime.CompilerServices;


using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
  public class RexrothBarrelAxisInfos : INotifyPropertyChanged
  {

    /// <summary>
    /// Context supplying the pooling interval shared by every data point of this axis; it is fixed
    /// once the constructor has run.
    /// </summary>
    public readonly CncInfos CncInfos;

    /// <summary>
    /// Every point name is the axis name plus a suffix, e.g. axis "X1" gives "X1.Position" for the
    /// raw point and "X1.Position value" for its computed partner.
    /// </summary>
    public RexrothBarrelAxisInfos( CncInfos _CncInfos, string _AxisName )
    {
      CncInfos = _CncInfos;

      Name = _AxisName;

      Ready = new PooledSingleValueData<bool>( _AxisName + ".Ready", CncInfos.PoolingInterval );


      // Each raw point is assigned before the computed point whose callback reads it, so the
      // callback never sees an unset field once construction finishes.
      PositionValue = new SingleValueData<int>( _AxisName + ".Position", CncInfos.PoolingInterval );
      // ComputePositionValue is handed over as the source of this point's value instead of a name
      // lookup.
      Position = new PooledSpecialValueData<double>( _AxisName + ".Position value", CncInfos.PoolingInterval
                                                   , ComputePositionValue );


      SpeedValue = new SingleValueData<int>( _AxisName + ".Speed", CncInfos.PoolingInterval );
      Speed = new PooledSpecialValueData<double>( _AxisName + ".Speed value", CncInfos.PoolingInterval
                                                , ComputeSpeedValue );

      StatusValue = new SingleValueData<int>( _AxisName + ".Status", CncInfos.PoolingInterval );
      Status = new PooledSpecialValueData<int>( _AxisName + ".Status value", CncInfos.PoolingInterval
                                              , ComputeStatusValue );


      DriveTemperatureValue = new SingleValueData<int>( _AxisName + ".DriveTemperature", CncInfos.PoolingInterval );
      DriveTemperature = new PooledSpecialValueData<double>( _AxisName + ".DriveTemperature value", CncInfos.PoolingInterval
                                                           , ComputeDriveTemperatureValue );


      MotorTemperatureValue = new SingleValueData<int>( _AxisName + ".MotorTemperature", CncInfos.PoolingInterval );
      MotorTemperature = new PooledSpecialValueData<double>( _AxisName + ".MotorTemperature value", CncInfos.PoolingInterval
                                                           , ComputeMotorTemperatureValue );

      ActualBarrelPosition = new PooledSingleValueData<int>( _AxisName + ".ActualBarrelPosition", CncInfos.PoolingInterval );

      // Only a starting value; ComputeStatusValue overwrites it from the status bits each time it
      // runs, whatever the machine type.
      IsInReferencePosition = Namc64API.Config.MachineType == Namc64API.MachineTypes.MultiXFullOption;

      IsSelected = new PooledSingleValueData<bool>( _AxisName + ".IsSelected", CncInfos.PoolingInterval );
    }

    /// <summary>
    /// Raw points are plain auto-properties and raise no PropertyChanged; only the computed and
    /// named wrappers notify.
    /// </summary>
    public SingleValueData<int> PositionValue { get; set; }

    private PooledSpecialValueData<double> _Position;

    public PooledSpecialValueData<double> Position
    {
      get
      {
        return _Position;
      }
      set
      {
        _Position = value;
        OnPropertyChanged();
      }
    }

    public SingleValueData<int> SpeedValue { get; set; }

    private PooledSpecialValueData<double> _Speed;

    public PooledSpecialValueData<double> Speed
    {
      get
      {
        return _Speed;
      }
      set
      {
        _Speed = value;
        OnPropertyChanged();
      }
    }

    public SingleValueData<int> StatusValue { get; set; }

    private PooledSpecialValueData<int> _Status;

    public PooledSpecialValueData<int> Status
    {
      get
      {
        return _Status;
      }
      set
      {
        _Status = value;
        OnPropertyChanged();
      }
    }

    public SingleValueData<int> DriveTemperatureValue { get; set; }

    private PooledSpecialValueData<double> _DriveTemperature;

    public PooledSpecialValueData<double> DriveTemperature
    {
      get
      {
        return _DriveTemperature;
      }
      set
      {
        _DriveTemperature = value;
        OnPropertyChanged();
      }
    }

    public SingleValueData<int> MotorTemperatureValue { get; set; }

    private PooledSpecialValueData<double> _MotorTemperature;

    public PooledSpecialValueData<double> MotorTemperature
    {
      get
      {
        return _MotorTemperature;
      }
      set
      {
        _MotorTemperature = value;
        OnPropertyChanged();
      }
    }



    public PooledSingleValueData<int> ActualBarrelPosition { get; set; }
    private string _Name;

    public string Name
    {
      get
      {
        return _Name;
      }
      set
      {
        _Name = value;
        OnPropertyChanged();
      }
    }

    private PooledSingleValueData<bool> _Ready;

    public PooledSingleValueData<bool> Ready
    {
      get
      {
        return _Ready;
      }
      set
      {
        _Ready = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Public field, not a property, so changes to it, including those made while decoding the
    /// status, raise no PropertyChanged.
    /// </summary>
    public bool IsInReferencePosition;

    /// <summary>
    /// Divides the latest raw position by the configured divider; the speed and temperature methods
    /// below follow the same pattern with their own dividers.
    /// </summary>
    private double ComputePositionValue()
    {
      return ( PositionValue.Value / CncConstants.ConfigurationPositionDivider );
    }

    private PooledSingleValueData<bool> _IsSelected;

    /// <summary>
    /// The setter replaces the object without raising PropertyChanged, unlike Ready and the
    /// computed points.
    /// </summary>
    public PooledSingleValueData<bool> IsSelected
    {
      get
      {
        return _IsSelected;
      }
      set
      {
        _IsSelected = value;
      }
    }


    private double ComputeSpeedValue() { return ( SpeedValue.Value / CncConstants.ConfigurationSpeedDivider ); }
    private double ComputeDriveTemperatureValue()
    {
      // Drive and motor temperature share the same divider, so equal raw readings give equal
      // scaled values.
      return ( DriveTemperatureValue.Value / CncConstants.ConfigurationTemperatureDivider );
    }
    private double ComputeMotorTemperatureValue()
    {
      return ( MotorTemperatureValue.Value / CncConstants.ConfigurationTemperatureDivider );
    }
    /// <summary>
    /// Returns the raw status unchanged and, as a side effect, stores whether the masked
    /// reference-point bits equal the mask constant.
    /// </summary>
    private int ComputeStatusValue()
    {
      int zaReady = StatusValue.Value;
      IsInReferencePosition =
        (zaReady & CncConstants.CNC_STATUS_INSIDE_REFERENCE_POINT_CABLE)
        == CncConstants.CNC_STATUS_INSIDE_REFERENCE_POINT_CABLE_MASK;
      return zaReady;
    }

    protected virtual void OnPropertyChanged( [CallerMemberName]string _PropertyName = null )
    {
      // Copying the handler first means an unsubscribe on another thread between the null check
      // and the call cannot cause a null dereference.
      PropertyChangedEventHandler lLocalHandler = PropertyChanged;
      if ( lLocalHandler != null )
        lLocalHandler( this, new PropertyChangedEventArgs( _PropertyName ) );
    }

    public event PropertyChangedEventHandler PropertyChanged;
  }

}
