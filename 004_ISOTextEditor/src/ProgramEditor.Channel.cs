using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib.Part.Data;

namespace ISOTextEditor
{
    /// <summary>
    /// Names under which the main program's documents reach the editor's text document and channel.
    /// </summary>
    public partial class ProgramEditor
    {

        /// <summary>The channel the editor shows (<see cref="ProgramChannel"/>).</summary>
        public ProgramChannel CurrentChannel => ProgramChannel;
    }
}

namespace ISOTextEditor.Data
{
    public partial class IsoAnalyzerResult
    {
        /// <summary>The synchronized steps of the analysis (<see cref="ISOSynchroSteps"/>).</summary>
        public System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep> GetSynchronizedSteps()
        {
            return this.ISOSynchroSteps;
        }
    }
}
