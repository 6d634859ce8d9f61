namespace Obnotec.TISIS.CommandManager
{
  /// <summary>
  /// Makes an owner's manager the manager of a child object or collection, so the child's changes
  /// join the owner's Undo history.
  /// </summary>
  public static class ObservableHelper
  {
    public static void UpgradeOwnership(ITrackable _Child, ITrackable _Owner)
    {
      _Child.InitializeTrackable(_Owner.CommandManager);
    }

    public static void UpgradeOwnership<T>(ObservableTrackableCollection<T> _Child, ITrackable _Owner)
    {
      _Child.InitializeTrackable(_Owner.CommandManager);
    }

    /// <summary>
    /// Gives the collection and the trackable items in it the manager (as InitializeTrackable).
    /// </summary>
    public static void SetCommandManager<T>(this ObservableTrackableCollection<T> _Collection, CommandManager _CommandManager)
    {
      _Collection.InitializeTrackable(_CommandManager);
    }
  }
}
