using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations.Infos;

namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations
{
  /// <summary>
  /// Lets DataContract serialization accept these derived types wherever an OperationBase is
  /// declared.
  /// </summary>
  [KnownType(typeof(UserOperation))]
  [KnownType(typeof(ObnotecOperation))]
  public abstract class OperationBase : INotifyPropertyChanged, ICloneable, IEquatable<OperationBase>
  {
    /// <summary>
    ///   Constructor.
    /// </summary>
  protected OperationBase()
  {
   Index = -1;
    IsActive = false;
    IsInAlarm = false;
    IsInProgress = false;
    // Starts at one minute so a new operation never has a zero period.
    PeriodTime = 1;
    CurrentTime = 0;
     OperationType = EnumOperationType.GENERAL;
    Commentary = String.Empty;
    // Created here so that Reset, CopyTo and PrintHistory can use History without a null check on
    // a newly built instance.
    History = new History.History();
  }

    /// <summary>
    ///   Constructor of an operation whose editability is fixed by its kind.
    /// </summary>
    protected OperationBase(bool _IsEditable)
      : this()
    {
      IsEditable = _IsEditable;
    }

    #region Fields
    private int _CurrentTime;

    private bool _IsInProgress;

    private bool _IsInAlarm;

    private bool _IsActive;

    private short _PeriodTime;

    private EnumOperationType _OperationType;

    private string _Commentary;

    private int _Index;

    private History.History _History;

    private bool _IsEditable;

    private bool _CanBeActivated;
    #endregion Fields

    #region Propiedades

    [DataMember]
    public int Index
     {
      get => _Index;
      set => _Index = value;
     }

    /// <summary>
    ///   Type of the operation.
    /// </summary>
    [DataMember]
    public EnumOperationType OperationType
    {
      get { return _OperationType; }
      set
      {
        if (value != _OperationType)
        {
          _OperationType = value;
          OnPropertyChanged(nameof(OperationType));
        }
      }
    }

    /// <summary>
    ///   Indicate if the operation is activated or desactivated.
    /// </summary>
    [DataMember]
    public bool IsActive
    {
      get { return _IsActive; }
      set
      {
        if (value != _IsActive)
        {
          _IsActive = value;
          OnPropertyChanged(nameof(IsActive));
        }
      }
    }

    /// <summary>
    ///   Indicate if the operation is in alarm.
    /// </summary>
    [DataMember]
    public bool IsInAlarm
    {
      get { return _IsInAlarm; }
      set
      {
        if (value != _IsInAlarm)
        {
          _IsInAlarm = value;
          OnPropertyChanged(nameof(IsInAlarm));
        }
      }
    }

    /// <summary>
    ///   Define when the operation should be executed in minute.
    /// </summary>
    [DataMember]
    public short PeriodTime
    {
      get { return _PeriodTime; }
      set
      {
        if (value != _PeriodTime)
        {
          _PeriodTime = value;
          OnPropertyChanged(nameof(PeriodTime));
          // PeriodSecond and RemainingTime are derived from PeriodTime, so their notifications are
          // raised here; views bound to them would otherwise show stale values.
          OnPropertyChanged(nameof(PeriodSecond));
          OnPropertyChanged(nameof(RemainingTime));
        }
      }
    }

    [IgnoreDataMember]
    public int RemainingTime => PeriodTime - CurrentTime;

    [IgnoreDataMember]
    public int PeriodSecond => PeriodTime * 60;

    /// <summary>
    ///   Define the current time in minutes elapsed from the last execution of the
    ///   operation since the starting of the timer.
    /// </summary>
    [DataMember]
    public int CurrentTime
    {
      get { return _CurrentTime; }
      set
      {
        if (value != _CurrentTime)
        {
          _CurrentTime = value;
          OnPropertyChanged(nameof(CurrentTime));
          // RemainingTime is PeriodTime - CurrentTime, e.g. a period of 60 minutes with 45 elapsed
          // leaves 15; it goes negative once CurrentTime passes PeriodTime.
          OnPropertyChanged(nameof(RemainingTime));
        }
      }
    }

    /// <summary>
    ///   Commentary.
    /// </summary>
    [DataMember]
    public string Commentary
    {
      get { return _Commentary; }
      set
      {
        if (!Equals(value, _Commentary))
        {
          _Commentary = value;
          OnPropertyChanged(nameof(Commentary));
        }
      }
    }

    [DataMember]
    public bool IsInProgress
    {
      get { return _IsInProgress; }
      set
      {
        if (value != _IsInProgress)
        {
          _IsInProgress = value;
          OnPropertyChanged(nameof(IsInProgress));
        }
      }
    }

    [DataMember]
    public History.History History
    {
      get { return _History; }
      set { _History = value; }
    }

    [DataMember]
    public bool IsEditable
    {
      get { return _IsEditable; }
      protected set { _IsEditable = value; }
    }

    [DataMember]
    public bool IsResettable { get; set; }

    [DataMember]
    public bool CanBeActivated
    {
      get { return _CanBeActivated; }
      protected set { _CanBeActivated = value; }
    }

    #endregion

    #region Methodes Public

    public abstract object Clone();

    public void SetActive(bool _IsActive)
    {
      // Writes the backing field directly, so unlike the IsActive setter no PropertyChanged is
      // raised and bound views are not told of the change.
      this._IsActive = _IsActive;
    }

    /// <summary>
    ///   Copy property value to a specified Operation.
    /// </summary>
    /// <param name="_Operation"> Operation to copy to </param>
    public virtual void CopyTo(OperationBase _Operation,bool _WithHistory = true)
    {
        // Index, IsEditable and CanBeActivated are not copied, so the target keeps its own values
        // for them. Each assignment goes through the target's setters and raises its
        // PropertyChanged events.
        _Operation.Commentary = Commentary;
        _Operation.CurrentTime = CurrentTime;
        _Operation.IsActive = IsActive;
        _Operation.OperationType = OperationType;
        _Operation.PeriodTime = PeriodTime;
        _Operation.IsInAlarm = IsInAlarm;
        _Operation.IsInProgress = IsInProgress;
        if(_WithHistory)
        {
             // Copies entries into the target's existing History rather than sharing this
             // instance, so both must be non-null.
             History.CopyTo(_Operation.History);
        }
    }

    public void Update()
    {
    }

    public void Reset()
    {
      CurrentTime = 0;
      IsInProgress = false;
    }

    public void Reset(string _Author, DateTime _DateTime)
    {
      // Clearing the timer comes before recording the entry, so the history keeps who reset the
      // operation and when.
      Reset();
      History.NewEntry(_Author, _DateTime);
    }

    public int GetConfigurationValue()  
    {
      var bitArray = new System.Collections.BitArray(8, false);
      bitArray.Set(0, false);
      bitArray.Set(1, false);
      // Bits 0 and 1 stay clear; OperationType 1 sets bit 2 and type 2 sets bit 3. Type 0 and any
      // other value leave bits 2 to 4 clear. For example a type 1 operation that is active and in
      // alarm gives 4 + 64 + 128 = 196.
      if ((int)OperationType == 1)
        bitArray.Set(2, true);
      else if ((int)OperationType == 2)
        bitArray.Set(3, true);
      else if (OperationType == 0)
        bitArray.Set(4, false);
      bitArray.Set(5, IsInProgress);
      bitArray.Set(6, IsInAlarm);
      bitArray.Set(7, IsActive);

      var bytes = new byte[1];
      // BitArray copies index 0 into the lowest bit of the byte, so the result is always in the
      // range 0 to 255.
      bitArray.CopyTo(bytes, 0);
      return bytes[0];
    }

    /// <summary>
    ///   Test if an operation is equal to another operation.
    /// </summary>
    /// <param name="_Other"> Operation To Compare with. </param>
    /// <returns> True if operation is equal to this. </returns>
    public bool Equals(OperationBase _Other)
    {
      if (_Other == null) return false;
      if (ReferenceEquals(this, _Other)) return true;
      // History is compared through _Other, so a null History on _Other throws here rather than
      // returning false.
      return CurrentTime == _Other.CurrentTime && IsInProgress == _Other.IsInProgress && IsInAlarm == _Other.IsInAlarm && IsActive == _Other.IsActive && PeriodTime == _Other.PeriodTime && OperationType == _Other.OperationType && string.Equals(Commentary, _Other.Commentary) &&
             Index == _Other.Index && _Other.History.Equals(History) && IsEditable.Equals(_Other.IsEditable);
    }

    /// <summary>
    ///   Compare both object.
    /// </summary>
    /// <param name="obj"> Object to compare with. </param>
    /// <returns> True if the object is an equal operation. </returns>
    public override bool Equals(object obj)
    {
      if (null == obj) return false;
      if (ReferenceEquals(this, obj)) return true;
      // Requires the exact runtime type, so a UserOperation never equals a ObnotecOperation even
      // when every compared property matches.
      if (obj.GetType() != GetType()) return false;
      return Equals((OperationBase)obj);
    }

    /// <summary>
    ///   Get a hash code to find an operation in an hash list.
    /// </summary>
    /// <returns> Hashcode for operations units. </returns>
    public override int GetHashCode()
    {
      // Combines the same fields Equals compares, multiplying by 397 between each so that equal
      // operations always give equal hash codes; the multiplications wrap silently on overflow in
      // the default unchecked context.
      var hashCode = ((((((((CurrentTime * 397) ^ _IsInAlarm.GetHashCode()) * 397) ^ _IsActive.GetHashCode()) * 397) ^ _PeriodTime.GetHashCode()) * 397) ^
                      (int)_OperationType) * 397;
      hashCode = ((hashCode ^ (_Commentary != null ? _Commentary.GetHashCode() : 0)) * 397) ^ Index;
      hashCode = ((hashCode * 397) ^ (History != null ? History.GetHashCode() : 0)) * 397;
      hashCode = ((hashCode ^ IsEditable.GetHashCode()) * 397) ^ IsInProgress.GetHashCode();
      return hashCode;
    }   

    /// <summary>
    ///   Get Operation Information about this operation.
    /// </summary>
    /// <returns> Operation Information </returns>
    public OperationInfo GetOperationInfo()
    {
      var oOperationInfo = new OperationInfo();
      oOperationInfo.OperationType = (int)OperationType;
      oOperationInfo.IsActive = IsActive;
      oOperationInfo.PeriodTime = PeriodTime;
      oOperationInfo.IsInAlarm = IsInAlarm;
      oOperationInfo.IsInProgress = IsInProgress;
      oOperationInfo.Commentary = Commentary;
      oOperationInfo.CurrentTime = CurrentTime;
      oOperationInfo.Index = Index;
      return oOperationInfo;
    }

    /// <summary>
    ///   Update properties value with a given Operation Information.
    /// </summary>
    /// <param name="_OperationInfo"> Operation information used to update properties. </param>
    public virtual void UpdateByOperationInfo(OperationInfo _OperationInfo)
    {
      // Only the active flag is taken from the info record; the other fields it carries are
      // ignored here.
      IsActive = _OperationInfo.IsActive;
    }

    public override string ToString()
    {
      return $"Operation ({Index})";
    }

    public string PrintHistory()
    {
      var stringBuilder = new System.Text.StringBuilder();
      stringBuilder.AppendLine("Operation History :" + Commentary);
      // AppendLine returns the same builder, so sBuilder and stringBuilder are one object and the
      // returned text holds every line appended through either name.
      var sBuilder = stringBuilder.AppendLine();
      foreach (HistoryEntry currentEntry in History.Entries)
      {
        stringBuilder.AppendLine("Author :" + currentEntry.Author);
        stringBuilder.AppendLine("Time :" + currentEntry.Date);
        stringBuilder.AppendLine("Commentary :" + currentEntry.Commentary);
        sBuilder.AppendLine();
      }
      return sBuilder.ToString();
    }

    #endregion


    #region Events

    /// <summary>
    ///   Property changed event occurs when a property is changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    ///   Notify if a property has been changed.
    /// </summary>
    /// <param name="_PropertyName"> Name of the property changed </param>
    protected virtual void OnPropertyChanged(String _PropertyName)
    {
      // Copies the delegate first so that a handler removed on another thread between the check
      // and the call cannot leave a null to invoke.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (null != handler) handler(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion
  }
}
