namespace Obnotec.TISIS.Library
{
    /// <summary>
    /// Describes a library storage (a folder that contains library items)
    /// </summary>
    public partial class LibraryStorage
    {
        /// <summary>
        /// Gets or sets the name of the library storage
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the path to the folder that contains the library items
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// Gets or sets whether the storage is displayed
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// New storages are displayed unless IsVisible is set to false afterwards.
        /// </summary>
        public LibraryStorage() { IsVisible = true; }
    }
}
