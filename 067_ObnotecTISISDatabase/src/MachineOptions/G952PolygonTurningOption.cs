/*
 * Keeps an on/off machine option and turns its state into numbers chosen by machine type. The
 * parameterless constructor starts it active, with a label key and a two-second polling interval
 * on the base; the bool constructor sets only the state. Each IsActive change raises
 * PropertyChanged, and three methods share one five-type check.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

using SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Database.MachineOptions
{
  public class G952PolygonTurningOption : NCMachineOptionAbstract
  {
    private bool mIsActive = false;
    private bool mIsActiveByDefault = false;
    private PropertyChangedEventHandler PropertyChangedHandler;

    public G952PolygonTurningOption()
    {
      // Set before IsActive, which copies it next; the reverse order would leave IsActive false.
      IsActiveByDefault = true;
      IsActive = IsActiveByDefault;
      FieldName = "systemParam_SpindlePolygonProgramming_Label";
      PoolingInterval = new System.TimeSpan(0, 0, 2);
    }

    /// <summary>
    /// Leaves IsActiveByDefault false and sets no FieldName or PoolingInterval.
    /// </summary>
    public G952PolygonTurningOption(bool _IsActive)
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
        // Listeners receive the name "IsActiveHelper", not "IsActive"; in constructors no handler
        // is attached yet, so this does nothing.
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
    /// The five listed types give 1, every other type 20; e.g. MT_16MB_MT gives 1.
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
      return 19;
    }

    public override string OptionText
    {
      get
      {
        return MString.Localizar("systemParam_SpindlePolygonProgramming", true);
      }
    }

    /// <summary>
    /// Same five types as NCValueIfActive: they give 21, others 20.
    /// </summary>
    public override int OptionNumber(EnumMachineType _MachineType)
    {
      if (_MachineType == EnumMachineType.MT_26A_MACHINING_CENTER ||
          _MachineType == EnumMachineType.MT_32_32D_DECO ||
          _MachineType == EnumMachineType.MT_10MB_MT ||
          _MachineType == EnumMachineType.MT_16MB_MT ||
          _MachineType == EnumMachineType.MT_20MB_MT)
        return 21;

      return 20;
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
      // Lock-free subscribe: combine with a snapshot and publish only if the field still holds it;
      // otherwise CompareExchange returns the newer list and the loop retries.
      add
      {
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
        // Same loop with Delegate.Remove; removing the last handler leaves null, an unknown one
        // changes nothing.
        PropertyChangedEventHandler handler = this.PropertyChangedHandler;
        PropertyChangedEventHandler handler2;
        do
        {
          handler2 = handler;
          PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)global::System.Delegate.Remove(handler2, value);
          handler = global::System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref PropertyChangedHandler, value2, handler2);
        } while ((object)handler != (object)handler2);
      }
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // The local copy keeps a concurrent unsubscribe from nulling the field between check and
      // call.
      PropertyChangedEventHandler Handler = PropertyChangedHandler;
      if (Handler != null)
      {
        Handler((object)this, new PropertyChangedEventArgs(_PropertyName));
      }
    }
  }
}
