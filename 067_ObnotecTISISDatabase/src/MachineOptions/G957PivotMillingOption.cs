/*
 * Holds the on/off state of one machine option and maps it to machine-type-dependent numbers. The
 * parameterless constructor makes it active by default and fills the base label key and a
 * two-second polling interval; the bool overload sets just IsActive. Setting IsActive notifies
 * PropertyChanged subscribers, and the value and number methods test the same five machine types.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
  public class G957PivotMillingOption : NCMachineOptionAbstract
  {
    private bool mIsActive = false;
    private bool mIsActiveByDefault = false;
    /// <summary>
    /// Subscriber list for PropertyChanged, null until the first add and replaced atomically by the
    /// accessors.
    /// </summary>
    private PropertyChangedEventHandler PropertyChangedHandler;

    public G957PivotMillingOption()
    {
      IsActiveByDefault = true;
      // Reads the default just set above, so the option starts active.
      IsActive = IsActiveByDefault;
      FieldName = "systemParam_PivotAxisProgramming_Label";
      PoolingInterval = new System.TimeSpan(0, 0, 2);
    }

    public G957PivotMillingOption(bool _IsActive)
    {
      IsActive = _IsActive;
    }

    public override void Apply(IMachine _Machine, EnumMachineType _EnumMachineSubtype)
    {
    }

    public override bool IsActive
    {
      get
      {
        return mIsActive;
      }

      set
      {
        mIsActive = value;
        // Notifies with the literal name "IsActiveHelper".
        OnPropertyChanged("IsActiveHelper");
      }
    }

    public override bool IsActiveByDefault
    {
      get
      {
        return mIsActiveByDefault;
      }

      set
      {
        mIsActiveByDefault = value;
      }
    }

    /// <summary>
    /// Example: MT_32_32D_DECO returns 1; a type outside the five returns 20.
    /// </summary>
    public override int NCValueIfActive(EnumMachineType _MachineType)
    {
      if (_MachineType == EnumMachineType.MT_26A_MACHINING_CENTER ||
          _MachineType == EnumMachineType.MT_32_32D_DECO ||
          _MachineType == EnumMachineType.MT_10MB_MT ||
          _MachineType == EnumMachineType.MT_16MB_MT ||
          _MachineType == EnumMachineType.MT_20MB_MT)
        return 1;

      return 20;
    }

    public override int NCValueIfInactive(EnumMachineType _MachineType)
    {
      // 19 for every machine type.
      return 19;
    }

    public override string OptionText
    {
      get
      {
        return MString.Localizar("systemParam_PivotAxisProgramming", true);
      }
    }

    /// <summary>
    /// 22 for the five types used in NCValueIfActive, 20 otherwise.
    /// </summary>
    public override int OptionNumber(EnumMachineType _MachineType)
    {
      if (_MachineType == EnumMachineType.MT_26A_MACHINING_CENTER ||
          _MachineType == EnumMachineType.MT_32_32D_DECO ||
          _MachineType == EnumMachineType.MT_10MB_MT ||
          _MachineType == EnumMachineType.MT_16MB_MT ||
          _MachineType == EnumMachineType.MT_20MB_MT)
        return 22;

      return 20;
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        PropertyChangedEventHandler handler = this.PropertyChangedHandler;
        PropertyChangedEventHandler handler2;
        do
        {
          handler2 = handler;
          // Combine never mutates the old delegate; a new list is built and swapped in by
          // CompareExchange, retrying if another thread changed the field since the snapshot.
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Combine(handler2, value);
          handler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedHandler, value2, handler2);
        } while ((object)handler != (object)handler2);
      }
      remove
      {
        PropertyChangedEventHandler handler = this.PropertyChangedHandler;
        PropertyChangedEventHandler handler2;
        do
        {
          handler2 = handler;
          // Retries the same way; the loop ends when the exchange saw the expected snapshot.
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Remove(handler2, value);
          handler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedHandler, value2, handler2);
        } while ((object)handler != (object)handler2);
      }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // Snapshot the field so the null check and the call use the same list.
      PropertyChangedEventHandler Handler = PropertyChangedHandler;
      if (Handler != null)
      {
        Handler((object)this, new PropertyChangedEventArgs(_PropertyName));
      }
    }
  }
}
