/*
 * Holds a path number and a synchro name, together with an anchor that tracks a position in an
 * AvalonEdit document.
 */
using ICSharpCode.AvalonEdit.Document;

namespace ISOTextEditor.Synchronizer
{
    public partial class SynchroLineNumber
    {
        public SynchroLineNumber()
        {
            Path = -1;
            SynchroName = "";
        }

        public int Path { get; set; }
        public string SynchroName { get; set; }
        public TextAnchor Anchor { get; set; }
    }
}
