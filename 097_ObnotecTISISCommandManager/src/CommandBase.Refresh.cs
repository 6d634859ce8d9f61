// The article catalog document (027) refreshes the views of what an undone or
// redone command changed: every trackable source of the command tells its listeners that all its
// properties changed.
using System.ComponentModel;

namespace Obnotec.TISIS.CommandManager
{
  public abstract partial class CommandBase
  {
    /// <summary>The trackable sources of the command raise a change of all their properties.</summary>
    public void Refresh()
    {
      foreach (object source in this.RelatedSources)
      {
        TrackableBase trackable = source as TrackableBase;
        if (trackable != null)
        {
          trackable.RaiseAllPropertiesChanged();
        }
      }
    }
  }

  public partial class TrackableBase
  {
    /// <summary>Raises PropertyChanged for all properties (an empty name); nothing is recorded.</summary>
    public void RaiseAllPropertiesChanged()
    {
      this.OnPropertyChanged(string.Empty);
    }
  }
}
