using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Checks and conversions of files and texts the CAM project document uses when it reads templates.
    /// </summary>
    internal static partial class TypeCheck
    {
        internal static class File
        {
            /// <summary>True when the name is given and the file exists.</summary>
            public static bool Exists(string _FileName)
            {
                return !string.IsNullOrEmpty(_FileName) && System.IO.File.Exists(_FileName);
            }
        }

        internal static partial class String
        {
            public static bool IsNullOrEmpty(string _Text)
            {
                return string.IsNullOrEmpty(_Text);
            }

            /// <summary>The line delimiter of a template: LF alone, or CR LF.</summary>
            public static string GetLineDelimiter(bool _UseLF)
            {
                return _UseLF ? "\n" : "\r\n";
            }

            /// <summary>
            /// Ends every line of the text with <paramref name="_Delimiter"/> (CR LF, LF or CR read as
            /// line ends); empty lines are dropped when asked, and the text ends with a delimiter when asked.
            /// </summary>
            public static string ReplaceLineDelimiters(string _Text, string _Delimiter, bool _RemoveEmptyLines, bool _EndWithDelimiter)
            {
                if (string.IsNullOrEmpty(_Text))
                    return _Text;
                IEnumerable<string> lines = _Text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
                if (_Text.EndsWith("\n") || _Text.EndsWith("\r"))
                    lines = lines.Take(lines.Count() - 1);
                if (_RemoveEmptyLines)
                    lines = lines.Where(_Line => _Line.Length > 0);
                string result = string.Join(_Delimiter, lines);
                if (_EndWithDelimiter && result.Length > 0)
                    result += _Delimiter;
                return result;
            }
        }
    }
}
