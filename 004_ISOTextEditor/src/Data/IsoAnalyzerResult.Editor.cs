// The main program's edition view attaches a result to an editor only when it
// spans the editor's whole text: a channel is analyzed from its start, over its whole text.
namespace ISOTextEditor.Data
{
    public partial class IsoAnalyzerResult
    {
        /// <summary>Offset the analyzed range starts at (a channel is analyzed from its start).</summary>
        public int RangeStart => 0;

        /// <summary>Length of the analyzed text (the channel's text).</summary>
        public int Length => ProgramChannel?.ISOCode?.Length ?? 0;
    }
}
