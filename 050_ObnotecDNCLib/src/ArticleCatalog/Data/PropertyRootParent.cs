using System.Runtime.CompilerServices;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    /// <summary>
    /// Root parent of a tracked catalog object, passed from a catalog to its informations and
    /// article lists when they are replaced. TrackableBase and ObservableTrackableCollection
    /// (Obnotec.TISIS.CommandManager) have no such member, so the catalog keeps it here per object.
    /// </summary>
    internal static class PropertyRootParentExtensions
    {
        private static readonly ConditionalWeakTable<object, StrongBox<object>> s_RootParents = new ConditionalWeakTable<object, StrongBox<object>>();

        private static object Get(object _Item)
        {
            return s_RootParents.TryGetValue(_Item, out StrongBox<object> box) ? box.Value : null;
        }

        private static void Set(object _Item, object _RootParent)
        {
            s_RootParents.AddOrUpdate(_Item, new StrongBox<object>(_RootParent));
        }

        extension(TrackableBase _Item)
        {
            internal object PropertyRootParent
            {
                get => Get(_Item);
                set => Set(_Item, value);
            }
        }

        extension<T>(ObservableTrackableCollection<T> _Collection)
        {
            internal object PropertyRootParent
            {
                get => Get(_Collection);
                set => Set(_Collection, value);
            }
        }
    }
}
