using System;

namespace ISOTextEditor.Margins
{
    /// <summary>
    /// A click on a line of a margin (written from its callers: BreakPointMargin raises it with the
    /// clicked document line number and the editor of the channel).
    /// </summary>
    public class MarginLineClickedEventArgs : EventArgs
    {
        public MarginLineClickedEventArgs(int _LineNumber, ProgramEditor _ProgramEditor)
        {
            LineNumber = _LineNumber;
            ProgramEditor = _ProgramEditor;
        }

        /// <summary>Clicked document line (1-based).</summary>
        public int LineNumber { get; private set; }

        /// <summary>Editor of the channel whose margin was clicked.</summary>
        public ProgramEditor ProgramEditor { get; private set; }
    }
}
