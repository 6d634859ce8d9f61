// The display graph of the document analyzer (CreatePath) works on a copy of the
// document's program editors when no editors are given.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class CollectionCopies
    {
        /// <summary>A new observable collection with the items (a copy: changing it leaves the source as it is).</summary>
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> _Items)
        {
            return new ObservableCollection<T>(_Items);
        }
    }
}
