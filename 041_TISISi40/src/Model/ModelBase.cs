/*
 * Base class for models that raises property change notifications. The compiler fills in the
 * caller's property name. Clone returns null and Dispose does nothing unless a subclass overrides
 * them.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TISIS.i40.Model
{
  public class ModelBase : INotifyPropertyChanged, INotifyPropertyChanging, ICloneable, IDisposable
  {
    public event PropertyChangedEventHandler PropertyChanged;
    public event PropertyChangingEventHandler PropertyChanging;

    /// <summary>
    /// Called from a property setter without an argument, this sends the setter's own property
    /// name.
    /// </summary>
    protected void OnPropertyChanged( [CallerMemberName] string _PropertyName = null )
    {
      PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( _PropertyName ) );
    }

    protected void OnPropertyChanging( [CallerMemberName] string _PropertyName = null )
    {
      PropertyChanging?.Invoke( this, new PropertyChangingEventArgs( _PropertyName ) );
    }

    /// <summary>
    /// Subclasses that don't override this return null, so callers must allow for a null copy.
    /// </summary>
    public virtual object Clone()
    {
      return null;
    }

    public virtual void Dispose()
    {
    }
  }
}
