/*
 * Settings object naming a storage folder for library items; visible unless changed.
 */
namespace Obnotec.TISIS.Library
{
    public class LibraryStorage
    {
        public LibraryStorage()
        {
            IsVisible = true;
        }

        public string Name { get; set; }
        public string Path { get; set; }

        public bool IsVisible { get; set; }
    }
}
