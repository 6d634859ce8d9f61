using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Package.Model
{
    /// <summary>
    /// SetParent as the package model calls it on its collections.
    /// </summary>
    internal static class ObservableTrackableCollectionExtensions
    {
        /// <summary>
        /// Makes the owner's command manager the collection's, so changes to the collection join
        /// the owner's undo history.
        /// </summary>
        internal static void SetParent<T>(this ObservableTrackableCollection<T> _Collection, ITrackable _Owner)
        {
            ObservableHelper.UpgradeOwnership(_Collection, _Owner);
        }
    }
}
