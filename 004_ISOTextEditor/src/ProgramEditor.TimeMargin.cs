// The main program's critical path (027 DocumentAnalyzer.CreatePath) reads the mode of
// the editor's left (time) margin and labels the steps it builds.
namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        /// <summary>How the left margin of the editor shows the time stamps.</summary>
        public Obnotec.TISIS.ViewModels.TimeStamp.LeftMarginVisualizerMode LeftMarginVisualizer { get; set; }

        public partial class SynchronizedStep
        {
            private readonly StepLine m_Line = new StepLine();

            /// <summary>The text line shown for the step.</summary>
            public StepLine Line
            {
                get { return m_Line; }
            }
        }

        /// <summary>The text shown for a synchronized step.</summary>
        public class StepLine
        {
            public string Text { get; set; }
        }
    }
}

namespace Obnotec.TISIS.ViewModels.TimeStamp
{
    /// <summary>Modes of the editors' left (time) margin.</summary>
    public enum LeftMarginVisualizerMode
    {
        Normal = 0,
    }
}

namespace ISOTextEditor
{
    using System.Collections.ObjectModel;
    using ISOTextEditor.Data;
    using Obnotec.DNCLib.Part.Data;

    // The main program's critical path (027 DocumentAnalyzer.ComputeCriticalPath) pairs an editor
    // with the analysis results and tool catalog of its channel and hands it the startup result.
    public partial class ProgramEditor
    {
        /// <summary>The number of the editor's channel: the key of its analysis results and tool catalog (0 without a channel).</summary>
        public int ProgramIdentifier => Channel == null ? 0 : Channel.Number;

        /// <summary>The operations of the editor's channel (none without a channel).</summary>
        public ObservableCollection<Operation> OperationList => Channel == null ? new ObservableCollection<Operation>() : Channel.Operations;

        /// <summary>Takes the analysis result of the editor's program (the declared IsoAnalyzerResult).</summary>
        public void UpdateIsoAnalyzerResult(IsoAnalyzerResult _Result)
        {
            IsoAnalyzerResult = _Result;
        }
    }
}
