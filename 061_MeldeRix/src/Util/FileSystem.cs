/*
 * Picks a path for a new temporary file with the given extension, creating the folder first if
 * needed. The file itself is not created.
 */
using System.IO;

namespace MeldeRix.Util
{
    public static class FileSystem
    {
        public static string CreateTempFile(string extension)
        {
            return CreateTempFile(Path.GetTempPath(), extension);
        }

        public static string CreateTempFile(string folder, string extension)
        {
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            
            string path;
            // Random names are drawn until one does not exist yet.
            do
            {
                // make sure file doesnt already exist
                path = Path.Combine(folder, Path.GetRandomFileName() + extension);
            } while (File.Exists(path));
            return path;
        }
    }
}
