using System.IO;

namespace TISIS.Help.Common.Helpers
{
    /// <summary>
    /// Helper that facilitates file management (Directory or File copy, move and delete).
    /// </summary>
    public static class FileDirectoryHelper
    {
        /// <summary>
        /// Copies the specified source file to the specified target file.
        /// </summary>
        /// <param name="_Source">Source file path</param>
        /// <param name="_Target">Target file path</param>
        /// <param name="_CreateDirectory">Specifies whether the directory tree of the target should be created if it does not exist.
        /// Default value is : <see langword="true"/></param>
        /// <param name="_OverWrite">Specifies whether an existing file should be replaced.
        /// Default value is : <see langword="false"/></param>
        public static void CopyFile(string _Source, string _Target, bool _CreateDirectory = true, bool _OverWrite = false)
        {
            // With _CreateDirectory set, a missing target folder tree is created first; Directory
            // is null only for a root path, hence the ?.
            if (_CreateDirectory)
            {
                FileInfo lTargetInfo = new FileInfo(_Target);
                lTargetInfo.Directory?.Create();
            }

            // With _OverWrite false, File.Copy throws when the target already exists.
            File.Copy(_Source, _Target, _OverWrite);
        }

        /// <summary>
        /// Copies the specified source directory to the specified target directory.
        /// </summary>
        /// <param name="_Source">Source directory to be copied</param>
        /// <param name="_Target">Target directory where all files should be copied</param>
        /// <param name="_Recursive">Specifies whether sub-directories should be also copied</param>
        /// <param name="_OverWrite">Specifies whether an existing file should be replaced. Default value is : <see langword="true"/></param>
        public static void CopyDirectory(string _Source, string _Target, bool _Recursive, bool _OverWrite = true)
        {
            // Throws before anything is created when the source is missing.
            DirectoryInfo lSourceDirectory = new DirectoryInfo(_Source);
            if (!lSourceDirectory.Exists)
            {
                throw new DirectoryNotFoundException("Source directory not found: " + lSourceDirectory.FullName);
            }

            // Create target directory
            if (!Directory.Exists(_Target))
            {
                Directory.CreateDirectory(_Target);
            }

            // Copy files
            FileInfo[] lFileArray = lSourceDirectory.GetFiles();
            // Files in this folder are copied before its subfolders; with _OverWrite false, the
            // first file that already exists in the target throws and stops the copy.
            foreach (FileInfo lCurrentFile in lFileArray)
            {
                lCurrentFile.CopyTo(Path.Combine(_Target, lCurrentFile.Name), _OverWrite);
            }

            if (_Recursive)
            {
                // Execute recursive copy
                DirectoryInfo[] lDirectoryArray = lSourceDirectory.GetDirectories();
                foreach (DirectoryInfo lCurrentDirectory in lDirectoryArray)
                {
                    // Once recursion starts it goes all the way down, and the same overwrite rule
                    // applies to every level.
                    CopyDirectory(lCurrentDirectory.FullName, Path.Combine(_Target, lCurrentDirectory.Name), true, _OverWrite);
                }
            }
        }

        /// <summary>
        /// Gets a boolean that specifies whether the specified directory is empty.
        /// </summary>
        /// <param name="_Path">Directory to check</param>
        /// <returns>true if the folder is empty, false if it contains files or directories.</returns>
        public static bool IsDirectoryEmpty(string _Path)
        {
            // Stops at the first entry rather than listing the whole folder; throws if the folder
            // does not exist.
            using (var lEnumerator = Directory.EnumerateFileSystemEntries(_Path).GetEnumerator())
            {
                return !lEnumerator.MoveNext();
            }
        }
    }
}
