// The empty sub-type objects the gantt's operation popup gives a library
// element that holds an operation.
namespace Obnotec.TISIS.Library.Data
{
    internal static partial class LibraryInterface
    {
        internal static LibraryOperationLibraryElementTypeData CreateNewLibraryOperationLibraryElementTypeData()
        {
            return new LibraryOperationLibraryElementTypeData();
        }

        internal static LibraryOperationTypeCollection CreateNewLibraryOperationTypeCollection()
        {
            return new LibraryOperationTypeCollection();
        }
    }
}
