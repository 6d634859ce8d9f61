namespace Obnotec.TISIS.CommandManager
{
    /// <summary>
    /// The lite tools view (027 ToolsLiteMainView) replaces a catalog's articles with an array built
    /// from its rows; the array becomes a new collection of the same items.
    /// </summary>
    public partial class ObservableTrackableCollection<T>
    {
        public static implicit operator ObservableTrackableCollection<T>(T[] _Items)
        {
            return _Items == null ? null : new ObservableTrackableCollection<T>(_Items);
        }
    }
}
