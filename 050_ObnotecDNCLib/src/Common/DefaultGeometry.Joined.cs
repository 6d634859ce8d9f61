namespace Obnotec.DNCLib.Common
{
    /// <summary>
    /// The name the setters use to record a change (TrackableBase.OnPropertyChanged).
    /// </summary>
    public partial class DefaultGeometry
    {
        protected void Save(string _PropertyName, object _OldValue, object _NewValue)
        {
            OnPropertyChanged(_PropertyName, _OldValue, _NewValue);
        }
    }
}
