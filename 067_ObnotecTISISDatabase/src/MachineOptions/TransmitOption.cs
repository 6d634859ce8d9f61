/*
 * Represents one on/off machine option whose state becomes a number chosen by machine type. The
 * parameterless constructor starts it active and sets a label key and a two-second polling
 * interval on the base; the bool constructor only sets IsActive. Changes to IsActive are announced
 * through PropertyChanged, and the value and option-number methods branch on the same five machine
 * types.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
  public class TransmitOption : NCMachineOptionAbstract
  {
    private bool mIsActive = false;
    private bool mIsActiveByDefault = false;
    private PropertyChangedEventHandler PropertyChangedHandler;

    public TransmitOption()
    {
      IsActiveByDefault = true;
      // Copies the default assigned just above; swapping these two lines would start the option
      // inactive.
      IsActive = IsActiveByDefault;
      FieldName = "systemParam_Transmit_Label";
      PoolingInterval = new System.TimeSpan(0, 0, 2);
    }

    /// <summary>
    /// Sets no FieldName, PoolingInterval or default here.
    /// </summary>
    public TransmitOption(bool _IsActive)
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
        // Raised with "IsActiveHelper" as the property name.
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
    /// The five listed types give 1; others give 24, the same as NCValueIfInactive, so for those
    /// types the state does not change the value.
    /// </summary>
    public override int NCValueIfActive(EnumMachineType _MachineType)
    {
      if (_MachineType == EnumMachineType.MT_26A_MACHINING_CENTER ||
          _MachineType == EnumMachineType.MT_32_32D_DECO ||
          _MachineType == EnumMachineType.MT_10MB_MT ||
          _MachineType == EnumMachineType.MT_16MB_MT ||
          _MachineType == EnumMachineType.MT_20MB_MT)
        return 1;

      return 24;
    }

    public override int NCValueIfInactive(EnumMachineType _MachineType)
    {
      return 24;
    }

    public override string OptionText
    {
      get
      {
        return MString.Localizar("systemParam_Transmit", true);
      }
    }

    /// <summary>
    /// 27 for the five types, 25 for the rest; e.g. MT_10MB_MT gives 27.
    /// </summary>
    public override  int OptionNumber(EnumMachineType _MachineType)
    {
      if (_MachineType == EnumMachineType.MT_26A_MACHINING_CENTER ||
          _MachineType == EnumMachineType.MT_32_32D_DECO ||
          _MachineType == EnumMachineType.MT_10MB_MT ||
          _MachineType == EnumMachineType.MT_16MB_MT ||
          _MachineType == EnumMachineType.MT_20MB_MT)
        return 27;

      return 25;
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      add
      {
        // Start of a compare-and-swap loop: the field is replaced only if it still equals this
        // snapshot, else the returned newer list is retried.
        PropertyChangedEventHandler handler = this.PropertyChangedHandler;
        PropertyChangedEventHandler handler2;
        do
        {
          handler2 = handler;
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
          // Removing a handler that was never added returns the same list unchanged.
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Remove(handler2, value);
          handler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedHandler, value2, handler2);
        } while ((object)handler != (object)handler2);
      }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // Local copy so a racing unsubscribe cannot null the field after the check.
      PropertyChangedEventHandler Handler = PropertyChangedHandler;
      if (Handler != null)
      {
        Handler((object)this, new PropertyChangedEventArgs(_PropertyName));
      }
    }
  }
}
