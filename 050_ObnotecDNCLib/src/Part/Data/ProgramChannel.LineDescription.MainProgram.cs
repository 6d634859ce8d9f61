// The description of a program line under which the succession checker groups the
// analyzer's exceptions of one line.
using System;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ProgramChannel
    {
        /// <summary>
        /// The line's number and text (1-based line of <see cref="OriginalText"/>); the column does not
        /// change the description, so every exception of a line gets the same one.
        /// </summary>
        public string GetLineDescription(int _Line, int _Column)
        {
            string[] lines = String.IsNullOrEmpty(OriginalText) ? new string[0] : OriginalText.Split('\n');
            string text = _Line >= 1 && _Line <= lines.Length ? lines[_Line - 1].TrimEnd('\r') : string.Empty;
            return string.Format("{0}: {1}", _Line, text);
        }
    }
}
