/*
 * Holds a start and end line number pair; the parameterless constructor sets both to 0, the other
 * stores them as given.
 */
namespace ISOTextEditor.Data
{
    public partial class SwitchZone
    {
        public SwitchZone()
        {
            StartLineNumber = 0;
            EndLineNumber = 0;
        }

        public SwitchZone(int _StartLine, int _EndLine)
        {
            StartLineNumber = _StartLine;
            EndLineNumber = _EndLine;
        }

        public int StartLineNumber { get; set; }

        public int EndLineNumber { get; set; }
    }
}
