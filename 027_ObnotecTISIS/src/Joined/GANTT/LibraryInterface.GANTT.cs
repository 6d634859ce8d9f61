namespace Obnotec.TISIS.Library.Data
{
    /// <summary>
    /// Creates the empty library objects the gantt's operation popup fills when it stores an
    /// operation in the library.
    /// </summary>
    internal static partial class LibraryInterface
    {
        internal static LibraryOperation CreateNewOperation()
        {
            return new LibraryOperation();
        }

        internal static LibraryUsedTool CreateNewUsedTool()
        {
            return new LibraryUsedTool();
        }

        internal static LibraryItem CreateNewLibraryElement()
        {
            return new LibraryItem();
        }

        internal static LibraryTag CreateNewLibraryTag()
        {
            return new LibraryTag();
        }
    }
}
