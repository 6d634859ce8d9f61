using System;

namespace Obnotec.DNCLib.Part.Data
{
    // The main program's time caches skip channels without text by their
    // line count.
    public partial class ProgramChannel
    {
        /// <summary>Number of lines of the channel's program text (0: no text).</summary>
        public Int32 LineCount
        {
            get { return String.IsNullOrEmpty(OriginalText) ? 0 : OriginalText.Split('\n').Length; }
        }
    }
}
