/*
 * Shared INotifyPropertyChanged implementation for the grid model classes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TISIS.i40.Controls.Grid.Model
{
  public class ModelBase : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the name when a setter calls this without arguments; copying the
    /// handler into a local makes the null check and the call use the same delegate.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
      if (propertyChanged == null)
        return;
      propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
    }
  }
}
