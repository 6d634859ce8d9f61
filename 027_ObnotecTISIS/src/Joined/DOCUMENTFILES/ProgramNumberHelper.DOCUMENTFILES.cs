// The file-name checks the PTO document makes when it names a new part after its
// template's description and when it saves: the name part of a path must not be blank, and
// characters a file name can't hold are replaced.
using System.IO;
using System.Text;

namespace Obnotec.TISIS.Document
{
    internal static class ProgramNumberHelper
    {
        /// <summary>True when the file name of the path (without its folder) is not blank.</summary>
        public static bool ValidFileName(string _FileName)
        {
            return !string.IsNullOrWhiteSpace(_FileName) && !string.IsNullOrWhiteSpace(Path.GetFileNameWithoutExtension(_FileName));
        }

        /// <summary>
        /// The name with the extension (added when it is missing); with _ReplaceIllegal the characters
        /// a file name can't hold are replaced first; with _Unique a name already taken on disk gets
        /// " (2)", " (3)" ... before the extension.
        /// </summary>
        public static string BuildFileName(string _Name, string _Extension, bool _ReplaceIllegal, bool _Unique)
        {
            string name = _ReplaceIllegal ? ReplaceIllegalCharacters(_Name) : _Name;
            if (!string.IsNullOrEmpty(_Extension) && !name.EndsWith(_Extension, System.StringComparison.OrdinalIgnoreCase))
            {
                name += _Extension;
            }
            if (_Unique && File.Exists(name))
            {
                string stem = Path.Combine(Path.GetDirectoryName(name) ?? string.Empty, Path.GetFileNameWithoutExtension(name));
                int counter = 2;
                while (File.Exists(stem + " (" + counter + ")" + Path.GetExtension(name)))
                {
                    counter++;
                }
                name = stem + " (" + counter + ")" + Path.GetExtension(name);
            }
            return name;
        }

        /// <summary>The name with every character a file name can't hold replaced by '_'.</summary>
        public static string ReplaceIllegalCharacters(string _Name)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            StringBuilder result = new StringBuilder(_Name.Length);
            foreach (char c in _Name)
            {
                result.Append(System.Array.IndexOf(invalid, c) >= 0 ? '_' : c);
            }
            return result.ToString();
        }
    }
}
